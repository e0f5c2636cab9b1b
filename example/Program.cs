using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game's scenes on the stand-in engine as a player would, and prints after each step what
/// the screen shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Console.WriteLine("== BusSelection, from 6000 saved points");
		PlayerPrefs.SetInt("TOTAL_POINTS", 6000);
		Scenes.Load("BusSelection");
		Show("start");
		BusSelection2 buses = Scenes.Find<BusSelection2>("BusSelection");
		Press("next", buses.nextPress);
		Press("next", buses.nextPress);
		Press("unlock bus 3", buses.unlock3);
		Press("back", buses.backBus3Insuffient);
		Press("previous", buses.prevPress);
		Press("unlock bus 2", buses.unlock2);
		Press("buy bus 2", buses.BuyBus2BuyBox);
		Press("close", buses.backBus2BuyBox);
		Press("previous", buses.prevPress);
		Press("forward", buses.forward);

		Console.WriteLine("== LevelSelection");
		LevelSelectionScript levels = Scenes.Find<LevelSelectionScript>("LevelSelection");
		Press("level 3", () => levels.levelButtonPressed(3));
		Press("mode 1", () => levels.modeButtonPressed(1));
		Press("level 1", () => levels.levelButtonPressed(1));
	}

	static void Press(string button, Action press)
	{
		press();
		Engine.Step();
		Show(button);
	}

	/// <summary>
	/// Prints the loaded level, the active objects, the texts and the points.
	/// </summary>
	static void Show(string step)
	{
		List<string> active = new List<string>(), texts = new List<string>();
		foreach (GameObject g in Engine.sceneObjects)
			if (g.activeInHierarchy) {
				active.Add(g.name);
				Text text = g.GetComponent<Text>();
				if (text)
					texts.Add(g.name + " \"" + text.text + "\"");
			}
		Console.WriteLine("-> " + step + " [" + Application.loadedLevelName + ", points " + PlayerPrefs.GetInt("TOTAL_POINTS") + "]");
		Console.WriteLine("   shows: " + string.Join(", ", active));
		if (texts.Count > 0)
			Console.WriteLine("   texts: " + string.Join(", ", texts));
	}
}
