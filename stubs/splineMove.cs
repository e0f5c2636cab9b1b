// Stand-in for the SWS waypoint mover: it keeps whether it moves; no path is followed.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public bool moving = true;
		public void Stop() { moving = false; }
	}
}
