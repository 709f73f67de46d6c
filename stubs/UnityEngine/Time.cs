// Stand-in for Unity's Time (UnityEngine).
namespace UnityEngine
{
	public static class Time
	{
		// Summed in double so that steps such as 0.1 add up without drift.
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}
}
