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

		Console.WriteLine("== Level1, mode 1");
		GamePlayScript game = Scenes.Find<GamePlayScript>("GamePlay");
		Wait(0.2f);
		Press("objective OK", game.okObjectiveButtonPressed);
		Wait(3);
		Press("start engine", game.StartButton);
		Wait(1);
		Press("hand brake", game.handBrakePressed);
		Press("hand brake", game.handBrakePressed);
		Press("camera", game.changeCameraAngle);
		Press("camera", game.changeCameraAngle);
		Press("control type", game.changeControlType);
		Press("horn", game.Horn_Button_pressed);
		Press("train horn", game.trainHorn);
		Wait(1);
		Press("pause", game.pauseButtonPressed);
		Press("resume", game.resumeGame);
		Press("level complete", game.showGameCompleteDialoug);
		Press("next", game.nextButton);
		Wait(0.2f);

		Console.WriteLine("== saved progress: all levels unlocked; mode 2 from Level7");
		PlayerPrefs.SetInt("unlockLevel", 8);
		Press("home", Scenes.Find<GamePlayScript>("GamePlay").homeButtonPressed);
		Scenes.Load("LevelSelection");
		levels = Scenes.Find<LevelSelectionScript>("LevelSelection");
		Press("mode 2", () => levels.modeButtonPressed(2));
		Press("level 7", () => levels.levelButtonPressed(7));
		game = Scenes.Find<GamePlayScript>("GamePlay");
		Wait(0.2f);
		Press("objective OK", game.okObjectiveButtonPressed);
		Press("skip boarding", game.skipAnimation);
		Press("level complete", game.showGameCompleteDialoug);
		Press("next", game.nextButton);
		game = Scenes.Find<GamePlayScript>("GamePlay");
		Wait(0.2f);
		Press("objective OK", game.okObjectiveButtonPressed);
		Press("level fail", game.showGameFailDialoug);
		Press("restart", game.restartGame);
	}

	static void Press(string button, Action press)
	{
		press();
		Engine.Step();
		Show(button);
	}

	static void Wait(float seconds)
	{
		Engine.Run(seconds);
		Show(seconds + " s later");
	}

	/// <summary>
	/// Prints the loaded level and its state, the active objects (with their sprite, fill or state),
	/// the sounds and animations that play, and the texts.
	/// </summary>
	static void Show(string step)
	{
		List<string> shows = new List<string>(), plays = new List<string>(), texts = new List<string>();
		foreach (GameObject g in Engine.sceneObjects) {
			if (!g.activeInHierarchy)
				continue;
			AudioSource sound = g.GetComponent<AudioSource>();
			Image image = g.GetComponent<Image>();
			Button button = g.GetComponent<Button>();
			VehicleController car = g.GetComponent<VehicleController>();
			Text text = g.GetComponent<Text>();
			if (sound) {
				if (sound.isPlaying)
					plays.Add(g.name);
				continue;
			}
			string state = image && image.sprite ? " (" + image.sprite + ")" : image && image.fillAmount < 1 ? " (" + image.fillAmount.ToString("0.00") + ")" : "";
			if (button && !button.interactable)
				state = " (off)";
			if (car)
				state = car.handBrake ? " (hand brake on)" : " (hand brake off)";
			shows.Add(g.name + state);
			if (g.animation && g.animation.isPlaying)
				plays.Add(g.name + " " + g.animation.clip);
			if (text)
				texts.Add(g.name + " \"" + text.text + "\"");
		}
		string lighting = RenderSettings.skybox ? ", sky " + RenderSettings.skybox + " ambient " + RenderSettings.ambientLight : "";
		Console.WriteLine("-> " + step + " [" + Application.loadedLevelName + ", points " + PlayerPrefs.GetInt("TOTAL_POINTS") + ", time "
			+ Time.timeScale + ", volume " + AudioListener.volume + lighting + "]");
		Console.WriteLine("   shows: " + string.Join(", ", shows));
		if (plays.Count > 0)
			Console.WriteLine("   plays: " + string.Join(", ", plays));
		if (texts.Count > 0)
			Console.WriteLine("   texts: " + string.Join(", ", texts));
	}
}
