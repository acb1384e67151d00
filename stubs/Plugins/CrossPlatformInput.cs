// Plain stand-in for the cross-platform input sample assets (can't be had here): a registry of named virtual
// axes; a new VirtualAxis registers under its name and Remove unregisters it. Written from the scripts' calls.
using System.Collections.Generic;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis> ();

		public static VirtualAxis VirtualAxisReference (string name)
		{
			VirtualAxis axis;
			return axes.TryGetValue (name, out axis) ? axis : null;
		}

		public class VirtualAxis
		{
			public string name { get; private set; }
			public float GetValue { get; private set; }

			public VirtualAxis (string name)
			{
				this.name = name;
				axes [name] = this;
			}

			public void Update (float value) { GetValue = value; }

			public void Remove ()
			{
				if (VirtualAxisReference (name) == this)
					axes.Remove (name);
			}
		}
	}

	public class AxisTouchButton : MonoBehaviour
	{
		public string axisName = "Horizontal";
	}
}
