// Stand-in for Unity's Input and KeyCode (UnityEngine); the host sets axes, keys and acceleration.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		Menu = 319,
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; } = true;

		public static Vector3 acceleration { get { return Host.acceleration; } }

		public static float GetAxisRaw(string axisName)
		{
			return axes.TryGetValue(axisName, out float v) ? v : 0f;
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
