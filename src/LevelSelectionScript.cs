using UnityEngine;

/// <summary>
/// The LevelSelection screen. Its mode buttons set mode, which GamePlayScript and DayNightChange22
/// read, and its level buttons load a level once it is unlocked.
/// </summary>
public class LevelSelectionScript : MonoBehaviour {
	/// <summary>
	/// 1 plays the levels in order, 2 the route of GamePlayScript.nextButton.
	/// </summary>
	public static int mode;

	public void modeButtonPressed(int selectedMode)
	{
		mode = selectedMode;
	}
	public void levelButtonPressed(int level)
	{
		// A win of the newest open level raises "unlockLevel" by one. A missing key reads as 1, so
		// only Level1 starts open.
		if (level > PlayerPrefs.GetInt ("unlockLevel", 1)) {
			Debug.Log ("Level " + level + " is locked");
			return;
		}
		PlayerPrefs.SetInt ("Selected Level", level);
		Application.LoadLevel ("Level" + level);
	}
}
