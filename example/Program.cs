/*
 * Plays a scripted run of presses and waits through the bus, level and truck scenes on the Engine
 * frame loop, and prints a state report after each step. Press and Wait both advance frames and
 * then call Show, which reads the active objects, PlayerPrefs, Time, AudioListener and
 * RenderSettings. All console output, Debug.Log included, passes through Folding, so a run of
 * identical lines prints once with a count. Order matters: each script is fetched with Scenes.Find
 * only after a step has built its scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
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
		// Folding's field initializer captures the current Console.Out before SetOut replaces it,
		// so Folding writes to the real stream and does not loop back into itself.
		Console.SetOut(new Folding());
		Console.WriteLine("== MainMenu, the first scene");
		Scenes.Load("MainMenu");
		Show("start");

		Console.WriteLine("== BusSelection, from 6000 saved points");
		// Set before the load, because Scenes.Load plays the first frame, where the scene's
		// scripts run Start and can read the saved points.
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
		// No Load comes before this: the forward press has to have asked for LevelSelection, and
		// the Engine.Step inside Press built it, or Find returns null and GetComponent throws.
		LevelSelectionScript levels = Scenes.Find<LevelSelectionScript>("LevelSelection");
		// With no "unlockLevel" saved, the key reads as 1; 3 > 1, so this press only logs that the
		// level is locked.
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
		// With 8 saved, every level up to Level8 passes the lock check in levelButtonPressed.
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

		Console.WriteLine("== TruckParking");
		Scenes.Load("TruckParking");
		Show("start");
		Wait(19);
		Wait(5);
		Wait(2);
		Press("refill fuel", Scenes.Find<fuelLeakage>("FuelLeakage").refillFuel);
		GameObject truck = GameObject.Find("Truck");
		Press("truck touches the trailer", () => truck.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("TrailerCollider").transform)));
		// Park steps 0.02 s frames, so 2 s sends OnTriggerStay about 100 times.
		Scenes.Park(truck, 2);
		Show("2 s in the parking spot");
		Press("truck leaves the spot", () => truck.SendMessage("OnTriggerExit", Scenes.Find<BoxCollider>("ParkingSpot")));
		Scenes.Park(truck, 5.2f);
		Show("5.2 s in the parking spot");
		Wait(1);
		Wait(3.5f);
		Noise noise = new Noise(1);
		Console.WriteLine("   scenery: boat " + GameObject.Find("Boat").transform.localEulerAngles + ", coin " + GameObject.Find("HudCoin").transform.localEulerAngles
			+ ", camera " + GameObject.Find("FollowCamera").transform.position + ", snow " + (Scenes.Find<ParticleSystem>("Snow").isPlaying ? "plays" : "stopped")
			+ ", water queues " + string.Join(" ", Array.ConvertAll(Scenes.Find<Renderer>("Water").sharedMaterials, m => m.renderQueue))
			+ ", noise " + noise.Update().ToString("0.00") + " " + noise.Update().ToString("0.00") + " " + noise.Update().ToString("0.00"));
		Console.Out.Flush();
	}

	/// <summary>
	/// Folds a run of the same log line, such as the boat's line every frame, into one.
	/// </summary>
	class Folding : TextWriter
	{
		readonly TextWriter output = Console.Out;
		string last;
		int repeats;

		public override Encoding Encoding { get { return output.Encoding; } }

		public override void WriteLine(string line)
		{
			// An identical line is only counted. "a", "a", "a", "b" prints a, then "(2 times
			// more)", then b.
			if (line == last) {
				repeats++;
				return;
			}
			// Writes the pending count before a different line, so the count stays next to the
			// line it belongs to.
			Flush();
			output.WriteLine(line);
			last = line;
		}

		/// <summary>
		/// Also called by Console.Out.Flush at the end of Main, which prints a count still pending
		/// from the last run.
		/// </summary>
		public override void Flush()
		{
			if (repeats > 0)
				output.WriteLine("   (" + repeats + " times more)");
			repeats = 0;
		}
	}

	static void Press(string button, Action press)
	{
		press();
		// One frame after the press lets a level load that the press requested take effect before
		// Show prints.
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
			// Sound objects appear only under plays, never under shows.
			if (sound) {
				if (sound.isPlaying)
					plays.Add(g.name);
				continue;
			}
			// The checks that follow overwrite state, so the last match wins: collider, then
			// kinematic, then the hand brake, then a button that is off, then the sprite. A fill
			// is shown only below 1, e.g. " (0.40)".
			string state = image && image.sprite ? " (" + image.sprite + ")" : image && image.fillAmount < 1 ? " (" + image.fillAmount.ToString("0.00") + ")" : "";
			if (button && !button.interactable)
				state = " (off)";
			if (car)
				state = car.handBrake ? " (hand brake on)" : " (hand brake off)";
			if (g.rigidbody && g.rigidbody.isKinematic)
				state = " (kinematic)";
			if (g.GetComponent<BoxCollider>())
				state = " (collider)";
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
