/*
 * Drives the gameplay scenes through GamePlayScript. Each test loads a level in a chosen mode,
 * calls its UI handlers, advances game time with Engine.Run or Engine.Step, and then checks which
 * named objects show, which sounds play and what PlayerPrefs hold. A scene load that the script
 * asks for takes effect on the next Engine.Step, so every such call is followed by a step before
 * the level name is read. The base class clears PlayerPrefs and resets time scale, volume and mode
 * before each test, so values set here never carry into the next test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// Sets the static mode before the load so that the level starts in that mode, which is 1
	/// unless given, and returns the GamePlay object of the new scene.
	/// </summary>
	static GamePlayScript Play(string level, int mode = 1)
	{
		LevelSelectionScript.mode = mode;
		Scenes.Load(level);
		return Scenes.Find<GamePlayScript>("GamePlay");
	}

	/// <summary>
	/// True while the AudioSource on the object with that name is playing.
	/// </summary>
	static bool Playing(string sound)
	{
		return Scenes.Find<AudioSource>(sound).isPlaying;
	}

	[Fact]
	public void ALevelStartsWithItsObjectiveAndTheHandBrakeOn()
	{
		// Starting at half speed lets the later check show that loading a level puts timeScale
		// back to 1.
		Time.timeScale = 0.5f;
		GamePlayScript game = Play("Level1");
		Assert.False(game.engineSound.activeSelf || game.engineStartUpSound.activeSelf);
		Assert.False(Shows("busControls") || Shows("handBrakeButton") || Shows("changeCameraButton") || Shows("pauseButton"));
		Assert.Contains("ConsoliAds: screen User in Level : Level1", log.ToString());
		Assert.Contains("ConsoliAds: admob banner hidden", log.ToString());
		Assert.True(Playing("GP"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("loadingScreenObject") && Shows("objectiveDialougScreen"));
		Assert.Equal("It's snowing, pick the Trekkers as qucikly as you can", game.objectiveText.text);
		Assert.True(Scenes.Find<VehicleController>("CarMain").handBrake);
		// Within 0.12 s of game time the loading screen is gone.
		Engine.Run(0.12f);
		Assert.False(Shows("loadingScreenObject"));
		// Loading another level replaces the objective text with that level's own line.
		Assert.Equal("Take the Tourists at the end of this city!", Play("Level8").objectiveText.text);
	}

	[Fact]
	public void ObjectiveOkInLevel1PlaysTheBusIntroAndBringsTheControls()
	{
		GamePlayScript game = Play("Level1");
		game.okObjectiveButtonPressed();
		Assert.True(Playing("Button"));
		Assert.False(Shows("objectiveDialougScreen"));
		Assert.True(Shows("driver") && Shows("startButton") && Shows("box") && Shows("busControls") && Shows("handBrakeButton") && Shows("pauseButton"));
		Assert.Equal("Take 001", game.Bus1Animated.animation.clip);
		// The intro bus is still shown at 2.7 s and is gone by 2.9 s.
		Engine.Run(2.7f);
		Assert.True(Shows("Bus1Animated"));
		Engine.Run(0.2f);
		Assert.False(Shows("Bus1Animated"));
	}

	[Fact]
	public void Level4InMode1ShowsTheLockedImageThenItsButtons()
	{
		// Play's default mode is 1, and in that mode Level4 holds its buttons back behind the
		// locked image.
		GamePlayScript game = Play("Level4");
		game.okObjectiveButtonPressed();
		Assert.True(Shows("LevelUpLockedImage") && Shows("pauseButton"));
		Assert.False(Shows("buttons") || Shows("startButton"));
		// By 2.05 s the buttons have appeared.
		Engine.Run(2.05f);
		Assert.True(Shows("buttons"));
		game.Resume_button_clicked();
		Assert.False(Shows("LevelUpLockedImage") || Shows("buttons"));
		Assert.True(Shows("busControls") && Shows("busOtherControls") && Shows("handBrakeButton"));
		// A pause and resume brings back the same full set of controls that Resume_button_clicked
		// showed.
		game.pauseButtonPressed();
		game.resumeGame();
		Assert.True(Shows("busControls") && Shows("busOtherControls") && Shows("handBrakeButton"));
		game.Play_button_clicked();
		Engine.Step();
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// In mode 2 the same wait shows neither the locked image nor its buttons, only the driving
		// controls.
		Play("Level4", 2).okObjectiveButtonPressed();
		Engine.Run(2.05f);
		Assert.False(Shows("LevelUpLockedImage") || Shows("buttons"));
		Assert.True(Shows("busControls") && Shows("busOtherControls") && Shows("handBrakeButton"));
	}

	[Fact]
	public void StartingTheEnginePlaysTheStartUpSoundThenTheEngine()
	{
		GamePlayScript game = Play("Level1");
		game.okObjectiveButtonPressed();
		game.StartButton();
		Assert.True(game.engineStartUpSound.activeSelf);
		Assert.False(game.engineSound.activeSelf || Shows("startButton") || Shows("box"));
		// The engine loop switches on between 0.95 s and 1.05 s after the start button.
		Engine.Run(0.95f);
		Assert.False(game.engineSound.activeSelf);
		Engine.Run(0.1f);
		Assert.True(game.engineSound.activeSelf);
	}

	[Fact]
	public void HandBrakeCameraAndControlTypeAlternate()
	{
		GamePlayScript game = Play("Level2");
		VehicleController car = Scenes.Find<VehicleController>("CarMain");
		Image handBrake = game.handBrakeButton.GetComponent<Image>();
		// The level starts with the brake on, so the first press releases it. Each later press
		// flips both the button sprite and the car's flag.
		game.handBrakePressed();
		Assert.Same(game.handBrakeUp, handBrake.sprite);
		Assert.False(car.handBrake);
		game.handBrakePressed();
		Assert.Same(game.handBrakeDown, handBrake.sprite);
		Assert.True(car.handBrake);
		game.handBrakePressed();
		Assert.False(car.handBrake);

		// The first change shows the main camera, and from there the two cameras alternate.
		game.changeCameraAngle();
		Assert.True(Shows("main_camera") && !Shows("second_camera"));
		game.changeCameraAngle();
		Assert.True(Shows("second_camera") && !Shows("main_camera"));
		game.changeCameraAngle();
		Assert.True(Shows("main_camera") && !Shows("second_camera"));

		Image controls = game.changeControlsButton.GetComponent<Image>();
		// The button sprite shows the other control type, the one the next press switches to.
		game.changeControlType();
		Assert.True(Shows("controlsWithButtons") && !Shows("controlsWithSteering"));
		Assert.Same(game.withSteering, controls.sprite);
		game.changeControlType();
		Assert.True(Shows("controlsWithSteering") && !Shows("controlsWithButtons"));
		Assert.Same(game.withButtons, controls.sprite);
		game.changeControlType();
		Assert.True(Shows("controlsWithButtons"));
	}

	[Fact]
	public void TheTrainHornRestsItsButtonFor08Seconds()
	{
		GamePlayScript game = Play("Level2");
		// The button handler only plays the horn and leaves the button usable; the lockout comes
		// from trainHorn.
		game.Horn_Button_pressed();
		Assert.True(Playing("Horn"));
		Assert.True(Scenes.Find<Button>("Horn Button").interactable);
		// The horn is stopped here so that the next check proves trainHorn started it again.
		Scenes.Find<AudioSource>("Horn").Stop();
		game.trainHorn();
		Assert.True(Playing("Horn"));
		Assert.False(Scenes.Find<Button>("Horn Button").interactable);
		// The button is still locked at 0.75 s and usable again by 0.85 s.
		Engine.Run(0.75f);
		Assert.False(Scenes.Find<Button>("Horn Button").interactable);
		Engine.Run(0.1f);
		Assert.True(Scenes.Find<Button>("Horn Button").interactable);
	}

	[Fact]
	public void PauseThenResumeRestartOrHome()
	{
		GamePlayScript game = Play("Level2");
		game.okObjectiveButtonPressed();
		game.pauseButtonPressed();
		Assert.Equal(0, AudioListener.volume);
		// Pause sets timeScale to 0.000001 rather than 0 and mutes all audio.
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.False(Shows("busControls") || Shows("pauseButton"));
		Assert.Contains("ConsoliAds: ad slot 3", log.ToString());
		Assert.True(Shows("pauseDialoug"));
		game.resumeGame();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("busControls") && Shows("pauseButton") && !Shows("pauseDialoug"));

		game.pauseButtonPressed();
		// Restart puts the volume back before the reload. The reload lands on the next step, with
		// the objective dialog showing again.
		game.restartGame();
		Assert.Equal(1, AudioListener.volume);
		Engine.Step();
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.True(Shows("objectiveDialougScreen") && !Shows("pauseDialoug"));

		// The reload created a new GamePlay object, so it has to be looked up again.
		game = Scenes.Find<GamePlayScript>("GamePlay");
		game.pauseButtonPressed();
		game.homeButtonPressed();
		Assert.Equal(1, AudioListener.volume);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteCountsOnceAScene()
	{
		// Worked numbers: 1200 stored points plus 500 level coins give 1700, and finishing Level2
		// raises unlockLevel from 2 to 3.
		PlayerPrefs.SetInt("TOTAL_POINTS", 1200);
		PlayerPrefs.SetInt("unlockLevel", 2);
		GamePlayScript game = Play("Level2");
		game.okObjectiveButtonPressed();
		game.showGameCompleteDialoug();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
		Assert.False(Playing("GP") || Playing("brakeSound"));
		Assert.True(Shows("gameCompleteDialoug") && !Shows("Engine") && !Shows("busControls"));
		Assert.Equal(500, PlayerPrefs.GetInt("LELVE_COINS"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TOTAL_POINTS"));
		Assert.Equal("1700", game.TotalScore.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Contains("Interstitial = GamePlay", log.ToString());

		// A second complete and a later fail in the same scene change nothing. The log splitting
		// into exactly two pieces on the slot text means the slot-2 ad was shown once.
		game.showGameCompleteDialoug();
		game.showGameFailDialoug();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(1700, PlayerPrefs.GetInt("TOTAL_POINTS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(2, log.ToString().Split("ad slot 2").Length);

		// Finishing Level1 in a new scene leaves unlockLevel at 3, so it is never lowered.
		Play("Level1").showGameCompleteDialoug();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void LevelFailStopsTheMusicAndShowsTheDialog()
	{
		GamePlayScript game = Play("Level3");
		game.okObjectiveButtonPressed();
		game.showGameFailDialoug();
		// A fail freezes time at the same 0.000001 that pause uses.
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.False(Shows("busControls") || Shows("pauseButton") || Playing("GP"));
		Assert.True(Playing("Level Fail") && Shows("gameFailDialoug"));
		Assert.Contains("ConsoliAds: ad slot 2", log.ToString());
	}

	[Fact]
	public void HideAllAndShowAllKeepTheControlsOfLaterLevels()
	{
		GamePlayScript game = Play("Level6");
		// Level6 starts with its driving controls and skip button up, but camera and pause stay
		// hidden until showAll.
		Assert.True(Shows("busControls") && Shows("handBrakeButton") && Shows("skipButton"));
		Assert.False(Shows("changeCameraButton") || Shows("pauseButton"));
		game.showAll();
		Assert.True(Shows("changeCameraButton") && Shows("pauseButton"));
	}

	/// <summary>
	/// Each row lists a mode's levels in play order. nextButton on each level must show the loading
	/// screen and then load the following entry, ending at MainMenu.
	/// </summary>
	[Theory]
	[InlineData(1, "Level1 Level2 Level3 Level4 Level5 Level6 Level7 Level8 MainMenu")]
	[InlineData(2, "Level7 Level8 Level4 Level5 Level6 Level1 Level2 Level3 MainMenu")]
	public void NextLoadsOneLevelOfTheModesChain(int mode, string chain)
	{
		string[] levels = chain.Split(' ');
		for (int i = 0; i + 1 < levels.Length; i++) {
			Play(levels[i], mode).nextButton();
			Assert.True(Shows("loadingScreenObject"));
			Engine.Step();
			Assert.Equal(levels[i + 1], Application.loadedLevelName);
			// In mode 2, unlockLevel2 follows the chain position plus two, capped at 8. After
			// Level7 (i 0) it is 2; after Level3 (i 7), min(9, 8) gives 8.
			if (mode == 2)
				Assert.Equal(System.Math.Min(i + 2, 8), PlayerPrefs.GetInt("unlockLevel2"));
		}
	}

	[Fact]
	public void SkippingTheBoardingStopsThePassengers()
	{
		GamePlayScript game = Play("Level7");
		// The passengers are fetched before the skip because skipAnimation deactivates their
		// objects.
		SWS.splineMove[] passengers = Scenes.Find<People_Getting_On_Train>("People to Train Detector").splineMoves;
		game.skipAnimation();
		Assert.False(Shows("skipButton"));
		Assert.All(passengers, p => Assert.False(p.moving || p.gameObject.activeSelf));
	}

	/// <summary>
	/// Loads the level and returns its day-night object. The lighting depends on the Selected Level
	/// pref, set beforehand, as well as on the mode.
	/// </summary>
	static DayNightChange22 Lighting(string level, int mode)
	{
		Play(level, mode);
		return Scenes.Find<DayNightChange22>("DayNight");
	}

	[Fact]
	public void DayNightFollowsTheSelectedLevelAndMode()
	{
		// Selected Level 1 in mode 2 gives the first skybox, a red ambient of 0.3 and a blue
		// light.
		PlayerPrefs.SetInt("unlockLevel2", 2);
		PlayerPrefs.SetInt("Selected Level", 1);
		DayNightChange22 lighting = Lighting("Level1", 2);
		Assert.Same(lighting.mat1, RenderSettings.skybox);
		Assert.Equal(0.3f, RenderSettings.ambientLight.r);
		Assert.Equal(Color.blue, lighting.lig.color);

		// Selected Level 6 in mode 1 gives the second skybox, an ambient of (0.3, 0.3, 0.2, 0.75)
		// and a gray light.
		PlayerPrefs.SetInt("Selected Level", 6);
		lighting = Lighting("Level6", 1);
		Assert.Same(lighting.mat2, RenderSettings.skybox);
		Assert.Equal(new Color(0.3f, 0.3f, 0.2f, 0.75f), RenderSettings.ambientLight);
		Assert.Equal(Color.gray, lighting.lig.color);

		// Selected Level 11 sets no skybox at all.
		PlayerPrefs.SetInt("Selected Level", 11);
		Lighting("Level1", 1);
		Assert.Null(RenderSettings.skybox);
	}

	[Fact]
	public void DayNightWritesTheFirstVisitFlags2SecondsLater()
	{
		PlayerPrefs.SetInt("Selected Level", 4);
		DayNightChange22 lighting = Lighting("Level4", 1);
		Assert.Same(lighting.mat2, RenderSettings.skybox);
		// The flag is still 0 at 1.9 s and is 1 by 2.1 s. Level 5 writes visited2 in its place.
		Engine.Run(1.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("visited"));
		Engine.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("visited"));

		PlayerPrefs.SetInt("Selected Level", 5);
		Lighting("Level5", 1);
		Engine.Run(2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("visited2"));
	}
}
