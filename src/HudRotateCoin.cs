using UnityEngine;

public class HudRotateCoin : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins -300 degrees per second around y, so one full turn takes 1.2 s.
		transform.Rotate(new Vector3(0,-300f,0)*Time.deltaTime);
	}
}
