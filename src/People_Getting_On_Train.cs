using UnityEngine;

/// <summary>
/// The detector at a stop, with the passengers that walk to the bus.
/// </summary>
public class People_Getting_On_Train : MonoBehaviour {
	public SWS.splineMove[] splineMoves;

	/// <summary>
	/// Skips the boarding: each passenger stops and leaves the stop, as boarded.
	/// </summary>
	public void stopMovementFunction()
	{
		foreach (SWS.splineMove passenger in splineMoves) {
			passenger.Stop ();
			passenger.gameObject.SetActive (false);
		}
	}
}
