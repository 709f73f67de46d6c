// Stand-in for Unity's Debug and LogType (UnityEngine): messages go to Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		/// <summary>
		/// Always false here, unlike Unity, which gives true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { send(message, LogType.Log); }
		public static void LogWarning(object message) { send(message, LogType.Warning); }
		public static void LogError(object message) { send(message, LogType.Error); }

		public static void LogException(Exception exception)
		{
			Application.sendLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static void send(object message, LogType type)
		{
			Application.sendLog(message == null ? "Null" : message.ToString(), new System.Diagnostics.StackTrace(2, false).ToString(), type);
		}
	}
}
