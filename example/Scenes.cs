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

	static void Build(string name)
	{
		if (name == "BusSelection")
			BusSelection();
		else if (name == "LevelSelection")
			new GameObject("LevelSelection").AddComponent<LevelSelectionScript>();
	}

	/// <summary>
	/// Gives each GameObject, Sprite and Text field of the script an object named after the field;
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
			if (value != null && f.GetValue(script) == null)
				f.SetValue(script, value);
		}
	}

	static void BusSelection()
	{
		BusSelection2 buses = new GameObject("BusSelection").AddComponent<BusSelection2>();
		Fields(buses, "Bus2", "Bus3", "NextStop", "Bus2Unlock", "Bus3Unlock", "Bus2Box", "Bus2BoxInSufficient", "Bus3Box",
			"Bus3BoxInSufficient", "Bus2_Specification", "Bus3_Specification", "LockSelection", "priceBus2", "priceBus3");
	}
}
