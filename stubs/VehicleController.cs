// Stand-in for the vehicle physics on CarMain: it keeps whether the hand brake is on.
using UnityEngine;

public class VehicleController : MonoBehaviour
{
	public bool handBrake;
	void HandBrakeDown() { handBrake = true; }
	void HandBrakeUp() { handBrake = false; }
}
