// Stand-in for the EVP vehicle-physics package: only the members the game's scripts use.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour {
		public class SmoothFollowSettings { public bool followVelocity = true; }
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();
	}

	public class VehicleStandardInput : MonoBehaviour {
		public void SetSteerInput (float steerInput) { Debug.Log (gameObject.name + " steer " + steerInput); }
	}
}
