using UnityEngine;

public class BoatPositionHandler : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		print ("boat");
		// Every frame, yaw is forced to 90 and roll to 0. Pitch is kept.
		transform.localEulerAngles= new Vector3 (transform.localEulerAngles.x, 90, 0);
	}
}
