using UnityEngine;

/// <summary>
/// Both messages are empty, so on its own the component adds no behaviour.
/// </summary>
public class BusesBackLights : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
