// Stand-in for Unity's Application (UnityEngine): platform, URLs, logging and paths; LoadLevel.cs holds the level loading.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum SystemLanguage { English = 10 }

	public static partial class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void sendLog(string condition, string stackTrace, LogType type)
		{
			var handlers = logMessageReceived;
			if (handlers != null) handlers(condition, stackTrace, type);
		}

		internal static void clearLogHandlers() { logMessageReceived = null; }

		public static RuntimePlatform platform { get { return Host.platform; } }

		public static bool isEditor
		{
			get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
		}

		public static bool isWebPlayer
		{
			get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; }
		}

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
		}

		/// <summary>
		/// Unity returns the device's language; this stub always gives English.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static string persistentDataPath { get { return Host.persistentDataPath; } }

		public static int targetFrameRate { get; set; } = -1;

		/// <summary>
		/// Recorded; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Host.openedURLs.Add(url); }

		/// <summary>
		/// Recorded; Unity runs it in the page.
		/// </summary>
		public static void ExternalEval(string script) { Host.evaluatedScripts.Add(script); }
	}
}
