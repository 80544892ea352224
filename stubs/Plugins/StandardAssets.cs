// Small working replacement for the two Unity Standard Assets scripts the game uses: the virtual
// input axes of CrossPlatformInput, and the camera script that turns toward a target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

		public static bool AxisExists(string name) { return axes.ContainsKey(name); }
		public static void RegisterVirtualAxis(VirtualAxis axis) { axes.Add(axis.name, axis); }
		public static VirtualAxis VirtualAxisReference(string name) { return axes[name]; }
		public static float GetAxis(string name) { return AxisExists(name) ? axes[name].GetValue : 0; }

		public class VirtualAxis
		{
			public string name;
			float value;

			public VirtualAxis(string name) { this.name = name; }

			public float GetValue { get { return value; } }
			public void Update(float value) { this.value = value; }
		}
	}
}

namespace UnityStandardAssets.Cameras
{
	public class LookatTarget : MonoBehaviour
	{
		/// <summary>The whole ranges, in degrees, of the turn about x and about y.</summary>
		public Vector2 m_RotationRange;
		Transform target;

		public void SetTarget(Transform newTransform) { target = newTransform; }

		void Update()
		{
			if (target == null)
				return;
			Vector3 d = target.position - transform.position;
			float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI;
			transform.rotation = Quaternion.Euler(Math.Clamp(pitch, -m_RotationRange.x / 2, m_RotationRange.x / 2), Math.Clamp(yaw, -m_RotationRange.y / 2, m_RotationRange.y / 2), 0);
		}
	}
}
