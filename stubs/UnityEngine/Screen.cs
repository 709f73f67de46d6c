// Stand-in for Unity's Screen, Resolution and SleepTimeout (UnityEngine): a 1280x720 screen.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280, as height is fixed at 720, while Unity reports the real screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 96f; } }

		public static Resolution currentResolution
		{
			get { return new Resolution { width = 1280, height = 720 }; }
		}

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
