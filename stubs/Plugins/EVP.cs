// Stand-in for the Edy's Vehicle Physics plug-in: the controller only holds the inputs it is given
// (no physics), and the standard input copies the Horizontal and Vertical axes into it.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float throttleInput, brakeInput, steerInput;

		public void ResetVehicle() { Debug.Log("[vehicle] " + name + " reset"); }
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		void Update()
		{
			VehicleController vehicle = GetComponent<VehicleController>();
			float forward = CrossPlatformInputManager.GetAxis("Vertical");
			vehicle.steerInput = CrossPlatformInputManager.GetAxis("Horizontal");
			vehicle.throttleInput = Math.Max(forward, 0);
			vehicle.brakeInput = Math.Max(-forward, 0);
		}
	}
}
