/*
 * Runs the in-level UI of a bus-driving scene. On load it hides the driving controls and shows an
 * objective for the level, and it brings the controls back only once that dialog is confirmed. The
 * hand brake and control-type buttons each step a private counter, which picks the sprite and
 * control set to show and, for the brake, the message sent to the object named CarMain; the camera
 * button does the same with main_camera and second_camera. Pause, fail and complete slow
 * Time.timeScale to near zero, hide the controls through hideAll and open their dialog, while
 * restart and resume set the scale back to 1. A win writes progress and points to PlayerPrefs, and
 * nextButton picks the next scene from the loaded level name and LevelSelectionScript.mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GamePlayScript : MonoBehaviour {
	
	public GameObject handBrakeButton;
	public Sprite handBrakeUp, handBrakeDown;
	/// <summary>
	/// Hand brake state. Start sets it to 1, meaning down; handBrakePressed adds one, treats 2 as
	/// up and resets 2 to 0, so the next press lands on 1 again.
	/// </summary>
	private int brakeCounter;
	public GameObject changeCameraButton, main_camera, second_camera;
	private int cameraCounter;
	public GameObject changeControlsButton;
	public GameObject controlsWithButtons, controlsWithSteering;
	public Sprite withButtons, withSteering;
	/// <summary>
	/// Control type cycle. Starts at 0, so the first press of changeControlType selects button
	/// controls.
	/// </summary>
	private int controlCounter;
	public GameObject pauseDialoug;
	public GameObject gameFailDialoug;
	public GameObject gameCompleteDialoug;
	public GameObject busControls, busOtherControls,pauseButton;
	public GameObject loadingScreenObject;
	public Sprite[] loadingScreens;
	public GameObject objectiveDialougScreen;
	public Text objectiveText;
	bool adsEnterOnce;

	
	bool hornWait;
	SWS.splineMove [] splineMoves;

	public GameObject skipButton;
	/// <summary>
	/// Set on the first showGameCompleteDialoug call, so rewards, unlock progress and the Engine
	/// lookup run once per level load.
	/// </summary>
	bool EnteredOnce;
	public Text TotalScore;
	public GameObject Bus1Animated,driver,startButton,box;
	public GameObject engineSound,engineStartUpSound;
	public GameObject LevelUpLockedImage,buttons;
	/// <summary>
	/// Limits showAds to one ad request and one counter step per level load, even when both the
	/// fail and complete dialogs appear.
	/// </summary>
	bool displayAdsOnce;
	
	void Awake() 
	{
		// Level1 starts with the engine silent; StartButton turns these sounds back on.
		if (Application.loadedLevelName == "Level1") {
			engineSound.SetActive(false);		
			engineStartUpSound.SetActive(false);		
		}
		hideAll ();
		ConsoliAds.Instance.LogScreen("User in Level : " + Application.loadedLevelName);
		GameObject.Find("GP").GetComponent<AudioSource>().Play();
		// Time scale carries over between scene loads, and the pause, fail and complete handlers
		// leave it near zero. Resetting it here lets the scaled 0.1 s wait in loadScreenDisplay
		// and later coroutines finish in the new level.
		Time.timeScale = 1;
		ConsoliPELDERIXUtills.hideBanner();
		StartCoroutine(loadScreenDisplay());
		// The controls stay hidden from the hideAll call above until okObjectiveButtonPressed
		// calls showAll.
		displayObjective ();
		objectiveDialougScreen.SetActive (true);
	}
	void Start()
	{
		brakeCounter = 1;
		GameObject.Find ("CarMain").SendMessage ("HandBrakeDown");

		controlCounter = 0;
		ConsoliPELDERIXUtills.hideBanner();

		EnteredOnce = false;

	}

	void Update()
	{

	}
	IEnumerator loadScreenDisplay()
	{
	
		loadingScreenObject.SetActive(true);
		// WaitForSeconds counts scaled time, so the loading screen stays up for 0.1 s of game
		// time.
		yield return new WaitForSeconds(0.1f);
		loadingScreenObject.SetActive(false);
		
	}
	void displayObjective()
	{
		// Scene names with no case here, such as S2Level1, keep whatever objectiveText the scene
		// already holds.
		if (Application.loadedLevelName == "Level1") 
		{
			objectiveText.text = "It's snowing, pick the Trekkers as qucikly as you can";
		}

		if (Application.loadedLevelName == "Level2") 
		{
			objectiveText.text = "Tourists are getting late. Drop them to the destination";
		}
		if (Application.loadedLevelName == "Level3") 
		{
			objectiveText.text = "Pick Hillwalkers to the other side of the Bridge";
		}
		if (Application.loadedLevelName == "Level4") 
		{
			objectiveText.text = "Drop the Hillwalkers at next stop";
		}
		if (Application.loadedLevelName == "Level5") 
		{
			objectiveText.text = "Pick the Tourists.. they are waiting hurry up";
		}
		if (Application.loadedLevelName == "Level6") 
		{
			objectiveText.text = "take these Tourists at next city and drop them ";
		}
		if (Application.loadedLevelName == "Level7") 
		{
			objectiveText.text = "Pick the Tourists they want to vist this city ";
		}
		if (Application.loadedLevelName == "Level8") 
		{
			objectiveText.text = "Take the Tourists at the end of this city!";
		}
	}
	IEnumerator hideAnimatedBus()
	{
		// The driver appears at once, while the animated bus plays for 2.8 s before it is hidden.
		driver.SetActive(true);
		yield return new WaitForSeconds(2.8f);
		Bus1Animated.SetActive(false);
	}


	/// <summary>
	/// Closes the objective dialog and reveals the controls for the current level. Level1 also
	/// plays the bus intro and shows the start button and box; Level4 in mode 1 adds the
	/// locked-level panel.
	/// </summary>
	public void okObjectiveButtonPressed()
	{
		if(Application.loadedLevelName =="Level1")
		{
			Bus1Animated.SetActive(true);
			Bus1Animated.animation.Play("Take 001");
			StartCoroutine(hideAnimatedBus());
		}

		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		objectiveDialougScreen.SetActive (false);
		driver.SetActive(true);
		if (Application.loadedLevelName == "Level1") 
		{
			startButton.SetActive(true);
			box.SetActive(true);
			showAll();
		}
		if(Application.loadedLevelName =="Level2" || Application.loadedLevelName =="Level3" || Application.loadedLevelName =="Level4" || Application.loadedLevelName =="Level5" || Application.loadedLevelName =="Level6" || Application.loadedLevelName =="Level7" || Application.loadedLevelName =="S2Level1" || Application.loadedLevelName == "S2Level2" ||Application.loadedLevelName =="Level5" || Application.loadedLevelName=="Level6" || Application.loadedLevelName =="Level7" || Application.loadedLevelName =="Level8")
		{
			showAll();
			
		}
		// In mode 1, Level4 shows LevelUpLockedImage now and its buttons 2 s later through
		// delayLevel4.
		if(Application.loadedLevelName =="Level4" && LevelSelectionScript.mode ==1)
		{
			showAllforLevel4 ();
		}
	}
	void showAllforLevel4()
	{
		LevelUpLockedImage.SetActive(true);
		StartCoroutine("delayLevel4");
	}
	IEnumerator delayLevel4()	
	{
		yield return new WaitForSeconds(2f);
		buttons.SetActive (true);

	}
	public void Play_button_clicked()	
	{
		LevelUpLockedImage.SetActive(false);
		buttons.SetActive (false);
		Application.LoadLevel("LevelSelection");
	}
	public void Resume_button_clicked()	
	{
		// Clears the locked-level panel and turns the driving controls on directly, without the
		// level-name checks that showAll makes.
		LevelUpLockedImage.SetActive(false);
		buttons.SetActive (false);
		busControls.SetActive(true);
		busOtherControls.SetActive(true);
		handBrakeButton.SetActive(true);
		changeCameraButton.SetActive(true);
		pauseButton.SetActive(true);


	}

	public void StartButton()
	{
		// The engine loop switches on 1 s after the start-up sound. Hiding the start button and
		// box means the button can only be pressed once per load.
		engineStartUpSound.SetActive (true);
		StartCoroutine ("delayEngineSound");
		startButton.SetActive(false);
		box.SetActive(false);
	}
	IEnumerator delayEngineSound()
	{
			yield return new WaitForSeconds (1f);
			engineSound.SetActive (true);
	}
	public void level8Ok()
	{
		print ("level 8 additional dialoug");
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
	}
	
	public void skipAnimation()
	{
		skipButton.SetActive(false);
		// The detector object must be active, since GameObject.Find skips inactive objects.
		GameObject.Find("People to Train Detector").GetComponent<People_Getting_On_Train>().stopMovementFunction();
	}
	public void handBrakePressed()
	{
		// Starting from Start's 1, the first press gives 2: the sprite becomes handBrakeUp,
		// CarMain gets HandBrakeUp and the counter drops to 0. The next press gives 1 and sends
		// HandBrakeDown.
		brakeCounter =brakeCounter + 1;
		if (brakeCounter == 1)
		{
			handBrakeButton.GetComponent<Image>().sprite = handBrakeDown;
			GameObject.Find("CarMain").SendMessage("HandBrakeDown");
		}
		if (brakeCounter == 2)
		{
			handBrakeButton.GetComponent<Image>().sprite = handBrakeUp;
			GameObject.Find("CarMain").SendMessage("HandBrakeUp");
			brakeCounter = 0;
		}
	}
	public void changeCameraAngle()
	{
		// cameraCounter starts at 0, so the first press activates main_camera even if it was
		// already active.
		if (cameraCounter == 0) {
			main_camera.SetActive (true);
			second_camera.SetActive (false);
			cameraCounter = 1;
		} else if (cameraCounter == 1) {
			main_camera.SetActive (false);
			second_camera.SetActive (true);
			cameraCounter = 0;
		}
	}
	public void changeCamera()
	{

	}
	public void changeControlType()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		// The first press goes from 0 to 1 and shows button controls with the withSteering sprite
		// on the button. The second goes to 2, shows steering with withButtons and resets to 0.
		controlCounter = controlCounter + 1;
		if (controlCounter == 1)
		{
			controlsWithButtons.SetActive(true);
			changeControlsButton.GetComponent<Image>().sprite = withSteering;
			controlsWithSteering.SetActive(false);
		}
		if (controlCounter == 2)
		{                    
			controlsWithButtons.SetActive(false);
			controlsWithSteering.SetActive(true);
			changeControlsButton.GetComponent<Image>().sprite = withButtons;
			controlCounter = 0;
		}
	}

	public void pauseButtonPressed()
	{
		AudioListener.volume = 0;
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		// At this scale, scaled-time coroutines such as delayEngineSound barely advance until
		// resumeGame restores 1.
		Time.timeScale = 0.000001f;
		hideAll();
		ConsoliPELDERIXUtills.showAd(3);
		pauseDialoug.SetActive(true);
	}

	
	public void restartGame()
	{
		// Volume and time scale are restored before the reload, since both carry over into the
		// reloaded scene.
		AudioListener.volume = 1;
		loadingScreenObject.SetActive(true);
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void resumeGame()
	{
		AudioListener.volume = 1;
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		GameObject.Find("GP").GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		showAll();
		pauseDialoug.SetActive(false);
	}
	public void homeButtonPressed()
	{
		AudioListener.volume = 1;
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
	}
	public void hideAll()
	{
		// Bus controls, the brake and the skip button are hidden only in Level1 to Level5; the
		// camera and pause buttons are hidden in every level.
		if (Application.loadedLevelName == "Level1" || Application.loadedLevelName =="Level2" || Application.loadedLevelName == "Level3" || Application.loadedLevelName =="Level4" || Application.loadedLevelName == "Level5" ) 
		{
			busControls.SetActive(false);
			busOtherControls.SetActive(false);
			handBrakeButton.SetActive(false);
			skipButton.SetActive(false);
		}

		changeCameraButton.SetActive(false);
		pauseButton.SetActive(false);
	}
	public void showAllLevel8()
	{
	}

	public void hideAllLevel8()
	{
	}
	public void showAll()
	{
		// Together, the two checks show the bus controls and brake for Level1 to Level8. Any other
		// scene name gets only the camera and pause buttons.
		if (Application.loadedLevelName == "Level1" || Application.loadedLevelName =="Level2" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4")
		{
			busControls.SetActive(true);
			busOtherControls.SetActive(true);
			handBrakeButton.SetActive(true);
		}
		if (Application.loadedLevelName == "Level5" || Application.loadedLevelName =="Level6" || Application.loadedLevelName == "Level7"|| Application.loadedLevelName == "Level8")
		{
			busControls.SetActive(true);
			busOtherControls.SetActive(true);
			handBrakeButton.SetActive(true);
		}
		
		changeCameraButton.SetActive(true);
		pauseButton.SetActive(true);
		
	}
	public void SetKinematicFalse(bool kinematicFalse)
	{
		print("kinematicFalse  "+kinematicFalse);

	}

	public void Horn_Button_pressed()
	{
		// Plays the horn with no cooldown, unlike trainHorn.
		GameObject.Find("Horn").GetComponent<AudioSource>().Play();
		
		print("akklfkjfkjafkjaflkfaklfklfalkfnkl");
	}

	public void trainHorn()
	{
		print("Belrera Ganda Bach");
		GameObject.Find("Horn").GetComponent<AudioSource>().Play();


	    StartCoroutine(rest_horn_button());

	}

	IEnumerator rest_horn_button()
	{
		// Disables the horn button for 0.8 s of scaled time after each train horn, so the button
		// can't be pressed again at once.
		GameObject.Find("Horn Button").GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("Horn Button").GetComponent<Button>().interactable = true;
	}

	IEnumerator waitTillHornReloads()
	{

		yield return new WaitForSeconds(4f);
		GameObject.Find("Horn Button").GetComponent<Button>().interactable = true;
		GameObject.Find("Train Horn").GetComponent<AudioSource>().Stop();
		
		hornWait=false;
	}


	
	public void showGameCompleteDialoug()
	{
		GameObject.Find ("Level Complete").GetComponent<AudioSource> ().Play ();
		// The completion sound above plays on every call; everything inside this block runs once
		// per load.
		if (!EnteredOnce) {
			
			EnteredOnce = true;
			Time.timeScale = 0.000001f;
			
			// Only a win of the newest open level opens the next. The key defaults to 1 when
			// absent, so the first Level1 win stores 2.
			if (Application.loadedLevelName == "Level" + PlayerPrefs.GetInt("unlockLevel",1))
				PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel",1) +1);
			
			hideAll();
			
			GameObject.Find("GP").GetComponent<AudioSource>().Stop();
			GameObject.Find("Engine").GetComponent<AudioSource>().Stop();
			GameObject.Find("brakeSound").GetComponent<AudioSource>().Stop();
			
			gameCompleteDialoug.SetActive(true);

			PlayerPrefs.SetInt("LELVE_COINS", 500);
			// TOTAL_POINTS reads as 0 when absent, so a stored 1200 becomes 1700 and the text
			// shows 1700. LELVE_COINS is overwritten with 500, not added to.
			PlayerPrefs.SetInt("TOTAL_POINTS", PlayerPrefs.GetInt("TOTAL_POINTS") + 500);
			TotalScore.text = string.Empty + PlayerPrefs.GetInt("TOTAL_POINTS");
			// Deactivated last. After this, GameObject.Find("Engine") returns null, so the Engine
			// lookups above rely on the EnteredOnce guard to run only once.
			GameObject.Find ("Engine").SetActive (false);
		}
		// Sits outside the guard, but showAds has its own once-only flag.
		showAds ();
		
	}
	
	public void showGameFailDialoug()
	{
		
		// Unlike completion, nothing guards repeat calls, so each call replays the fail sound;
		// showAds still requests only once.
		Time.timeScale = 0.000001f;
		hideAll();
		GameObject.Find("GP").GetComponent<AudioSource>().Stop ();
		GameObject.Find ("Level Fail").GetComponent<AudioSource> ().Play();
		gameFailDialoug.SetActive(true);
		showAds ();
	}
	
	public void nextButton()
	{

		loadingScreenObject.SetActive(true);
		// Mode 1 follows Level1 to Level8 in order and goes to MainMenu after Level8.
		if(LevelSelectionScript.mode ==1)
		{
			if(Application.loadedLevelName == "Level1")
			{
				Application.LoadLevel("Level2");
			}
			if(Application.loadedLevelName == "Level2")
			{
				Application.LoadLevel("Level3");
			}
			if(Application.loadedLevelName == "Level3")
			{
				Application.LoadLevel("Level4");
			}
			if(Application.loadedLevelName == "Level4")
			{
				Application.LoadLevel("Level5");
			}
			if(Application.loadedLevelName == "Level5")
			{
				
				Application.LoadLevel("Level6");
			}
			if(Application.loadedLevelName == "Level6")
			{
				Application.LoadLevel("Level7");
			}
			if(Application.loadedLevelName == "Level7")
			{
				Application.LoadLevel("Level8");
			}
			if(Application.loadedLevelName == "Level8")
			{
				
				Application.LoadLevel("MainMenu");
			}
			
		}
		else if(LevelSelectionScript.mode ==2)
		{
			// Mode 2 plays the levels in the order 7, 8, 4, 5, 6, 1, 2, 3 and stores the count of
			// opened levels in unlockLevel2. Finishing Level3 keeps the count at 8 and goes to
			// MainMenu.
			if(Application.loadedLevelName == "Level7")
			{
				PlayerPrefs.SetInt("unlockLevel2", 2);
				Application.LoadLevel("Level8");
			}
			
			if(Application.loadedLevelName == "Level8")
			{
				PlayerPrefs.SetInt("unlockLevel2", 3);
				Application.LoadLevel("Level4");
			}
			if(Application.loadedLevelName == "Level4")
			{
				PlayerPrefs.SetInt("unlockLevel2", 4);
				Application.LoadLevel("Level5");
			}
			if(Application.loadedLevelName == "Level5")
			{
				PlayerPrefs.SetInt("unlockLevel2", 5);
				Application.LoadLevel("Level6");
			}
			if(Application.loadedLevelName == "Level6")
			{
				PlayerPrefs.SetInt("unlockLevel2", 6);
				Application.LoadLevel("Level1");
			}
			if(Application.loadedLevelName == "Level1")
			{
				PlayerPrefs.SetInt("unlockLevel2", 7);
				Application.LoadLevel("Level2");
			}
			if(Application.loadedLevelName == "Level2")
			{
				PlayerPrefs.SetInt("unlockLevel2", 8);
				Application.LoadLevel("Level3");
			}
			if(Application.loadedLevelName == "Level3")
			{
				PlayerPrefs.SetInt("unlockLevel2", 8);
				Application.LoadLevel("MainMenu");
			}

			
		}
		
		
	}

	public void level_8_switch()
	{
		print ("level 8 switch called");
	}
	void showAds()
	{
		if (!displayAdsOnce) 
		{
		
		ConsoliPELDERIXUtills.showAd(2);
		displayAdsOnce = true;
		
		// The counter is stored under Ads, and this step is skipped only when the Adds key equals
		// 1. Both keys read as 0 when absent.
		if(PlayerPrefs.GetInt("Adds") !=1)
		{
			int ad = PlayerPrefs.GetInt("Ads");
			
			// Each branch logs its slot and stores the counter plus one, so a stored 7 logs
			// GamePlay2 and becomes 8. A negative stored value matches no branch and stays
			// unchanged.
			if(ad % 5 == 0)
			{
				Debug.Log("Interstitial = GamePlay");
				ad = ad + 1;
				PlayerPrefs.SetInt("Ads",ad);
				
			}
			else if(ad % 5 == 1)
			{
				Debug.Log("Interstitial = GamePlay1");
				ad = ad + 1;
				PlayerPrefs.SetInt("Ads",ad);
			}
			else if(ad % 5 == 2)
			{
				Debug.Log("Interstitial = GamePlay2");
				ad = ad + 1;
				PlayerPrefs.SetInt("Ads",ad);
			}
			else if(ad % 5 == 3)
			{
				Debug.Log("Interstitial = GamePlay3");
				ad = ad + 1;
				PlayerPrefs.SetInt("Ads",ad);
			}
			else if(ad % 5 == 4)
			{
				Debug.Log("Interstitial = GamePlay4");
				ad = ad + 1;
				PlayerPrefs.SetInt("Ads",ad);
			}
		}
	}
		
	}
}
