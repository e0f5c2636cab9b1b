using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as its scene file would: named as the scripts look them up, with the
/// fields assigned and the scripts attached. Awake and Start follow at the next Engine.Step.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Loads a scene as Application.LoadLevel does, and plays its first frame.
	/// </summary>
	public static void Load(string name)
	{
		Engine.buildScene = Build;
		Application.LoadLevel(name);
		Engine.Step();
	}

	public static T Find<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Keeps the truck in the parking spot: the physics engine sends OnTriggerStay each frame while
	/// the spot has its collider.
	/// </summary>
	public static void Park(GameObject truck, float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f) {
			BoxCollider spot = Find<BoxCollider>("ParkingSpot");
			if (spot)
				truck.SendMessage("OnTriggerStay", spot);
			Engine.Step();
		}
	}

	static void Build(string name)
	{
		if (name == "MainMenu")
			MainMenu();
		else if (name == "BusSelection")
			BusSelection();
		else if (name == "LevelSelection")
			new GameObject("LevelSelection").AddComponent<LevelSelectionScript>();
		else if (name.StartsWith("Level"))
			Level();
		else if (name == "TruckParking")
			TruckParking();
	}

	/// <summary>
	/// Gives each GameObject, Sprite, Text and Image field of the script an object named after the field;
	/// the GameObjects named in hidden start inactive.
	/// </summary>
	static void Fields(Component script, params string[] hidden)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			object value = null;
			if (f.FieldType == typeof(GameObject)) {
				GameObject g = new GameObject(f.Name);
				g.SetActive(System.Array.IndexOf(hidden, f.Name) < 0);
				value = g;
			} else if (f.FieldType == typeof(Sprite))
				value = new Sprite { name = f.Name };
			else if (f.FieldType == typeof(Text))
				value = new GameObject(f.Name).AddComponent<Text>();
			else if (f.FieldType == typeof(Image))
				value = new GameObject(f.Name).AddComponent<Image>();
			if (value != null)
				f.SetValue(script, value);
		}
	}

	/// <summary>
	/// The first scene: the store object with its SKUs, and the ad service's support address.
	/// </summary>
	static void MainMenu()
	{
		ConsoliAds.Instance.supportEmail = "support@example.com";
		GameObject store = new GameObject("Store");
		store.AddComponent<ConsoliStore>();
		store.AddComponent<PELDERIXInAppPurchases>().SKUS.AddRange(new[] {
			new PELDERIXInAppPurchases.SKU { ID = "coins_5000", productType = PELDERIXInAppPurchases.ProductType.Consumable },
			new PELDERIXInAppPurchases.SKU { ID = "remove_ads", productType = PELDERIXInAppPurchases.ProductType.NonConsumable } });
	}

	static void BusSelection()
	{
		BusSelection2 buses = new GameObject("BusSelection").AddComponent<BusSelection2>();
		Fields(buses, "Bus2", "Bus3", "NextStop", "Bus2Unlock", "Bus3Unlock", "Bus2Box", "Bus2BoxInSufficient", "Bus3Box",
			"Bus3BoxInSufficient", "Bus2_Specification", "Bus3_Specification", "LockSelection", "priceBus2", "priceBus3");
	}

	/// <summary>
	/// Level1 to Level8: GamePlayScript with its objects, the objects that it finds by name, the
	/// passengers at the stop and the lighting.
	/// </summary>
	static void Level()
	{
		GamePlayScript game = new GameObject("GamePlay").AddComponent<GamePlayScript>();
		Fields(game, "second_camera", "controlsWithButtons", "pauseDialoug", "gameFailDialoug", "gameCompleteDialoug", "loadingScreenObject",
			"objectiveDialougScreen", "Bus1Animated", "driver", "startButton", "box", "LevelUpLockedImage", "buttons");
		game.handBrakeButton.AddComponent<Image>();
		game.changeControlsButton.AddComponent<Image>();
		game.Bus1Animated.AddComponent<Animation>();
		game.objectiveText.transform.parent = game.objectiveDialougScreen.transform;
		game.TotalScore.transform.parent = game.gameCompleteDialoug.transform;
		foreach (string sound in new[] { "GP", "Button", "Horn", "Train Horn", "Level Complete", "Level Fail", "Engine", "brakeSound" })
			new GameObject(sound).AddComponent<AudioSource>();
		new GameObject("Horn Button").AddComponent<Button>();
		new GameObject("CarMain").AddComponent<VehicleController>();
		People_Getting_On_Train stop = new GameObject("People to Train Detector").AddComponent<People_Getting_On_Train>();
		stop.splineMoves = new[] { new GameObject("Passenger1").AddComponent<SWS.splineMove>(), new GameObject("Passenger2").AddComponent<SWS.splineMove>() };
		DayNightChange22 lighting = new GameObject("DayNight").AddComponent<DayNightChange22>();
		lighting.mat1 = new Material { name = "NightSky" };
		lighting.mat2 = new Material { name = "DaySky" };
		lighting.lig = new GameObject("Directional Light").AddComponent<Light>();
	}

	/// <summary>
	/// The truck level: the truck, TrailerTruck with its trailer not yet hitched, a trailer standing
	/// apart, the parking spot and its gauge, the fuel gauge and some scenery.
	/// </summary>
	static void TruckParking()
	{
		GameObject truck = new GameObject("Truck") { tag = "Truck" };
		truck.transform.position = new Vector3(4, 2, 7);
		truck.AddComponent<Rigidbody>();
		Fields(truck.AddComponent<TruckCollisionScript>(), "levelCompleteDialog", "levelCompleteAnimation");
		GameObject trailerTruck = new GameObject("TrailerTruck");
		new GameObject("Cab").transform.parent = trailerTruck.transform;
		GameObject trailer = new GameObject("Trailer");
		trailer.transform.parent = trailerTruck.transform;
		trailer.SetActive(false);
		new GameObject("TrailerCollider").transform.parent = new GameObject("Waiting Trailer").transform;
		new GameObject("ParkingSpot").AddComponent<BoxCollider>();
		new GameObject("ParkingFiller").AddComponent<Image>().fillAmount = 0;

		fuelLeakage fuel = new GameObject("FuelLeakage").AddComponent<fuelLeakage>();
		Fields(fuel, "gameOverDialog");
		fuel.leakageWarning.gameObject.AddComponent<Animation>();
		fuel.leakageWarning.gameObject.SetActive(false);
		fuel.speed = 2;

		new GameObject("Boat").AddComponent<BoatPositionHandler>().transform.localEulerAngles = new Vector3(10, 30, 5);
		new GameObject("HudCoin").AddComponent<HudRotateCoin>();
		SmoothFollowTarget follow = new GameObject("FollowCamera").AddComponent<SmoothFollowTarget>();
		follow.target = truck.transform;
		follow.height = 1.5f;
		GameObject snow = new GameObject("Snow");
		snow.AddComponent<ParticleSystem>();
		snow.AddComponent<REmitter>();
		GameObject water = new GameObject("Water");
		water.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "Water" }, new Material { name = "Foam" } };
		SetRenderQueue queues = water.AddComponent<SetRenderQueue>();
		queues.queue = 3000;
		queues.queues = new[] { 3001, 3002 };
	}
}
