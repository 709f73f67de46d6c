// Stand-in for the part of Unity's player that feeds the scripts: platform, input, clicks and settings (the host's services).
using System.Collections.Generic;
using System.IO;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static partial class Host
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static Vector3 acceleration;
		public static string[] layerNames = defaultLayerNames();
		public static List<string> openedURLs = new List<string>();
		public static List<string> evaluatedScripts = new List<string>();
		internal static Vector2? guiClick;
		static string dataPath;

		public static string persistentDataPath
		{
			get
			{
				string path = dataPath ?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "racing-game");
				Directory.CreateDirectory(path);
				return path;
			}
			set { dataPath = value; }
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		public static void SetKeyDown(KeyCode key) { Input.keysDown.Add(key); }

		public static void GuiClick(Vector2 position) { guiClick = position; }

		public static void Press(GameObject go)
		{
			// The event reaches go alone, unlike Unity's input module, which also looks up go's
			// parents for a handler.
			ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
		}

		public static void Release(GameObject go)
		{
			ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerUpHandler);
		}

		// Like Unity's event system: down, up, then the click on the same object.
		public static void Click(GameObject go)
		{
			Press(go);
			Release(go);
			ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
		}

		static string[] defaultLayerNames()
		{
			var names = new string[32];
			for (int i = 0; i < names.Length; i++) names[i] = "";
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			names[8] = "IGNORE";
			names[9] = "AI";
			return names;
		}

		static partial void ResetServices()
		{
			platform = RuntimePlatform.WindowsPlayer;
			acceleration = Vector3.zero;
			layerNames = defaultLayerNames();
			openedURLs.Clear();
			evaluatedScripts.Clear();
			guiClick = null;
			dataPath = Path.Combine(Path.GetTempPath(), "unity-persistent-data", System.Guid.NewGuid().ToString("N"));
			PlayerPrefs.Unload();
			Input.axes.Clear();
			Input.keysDown.Clear();
			Input.multiTouchEnabled = true;
			Application.targetFrameRate = -1;
			Application.clearLogHandlers();
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		static partial void EndFrame()
		{
			Input.keysDown.Clear();
			guiClick = null;
		}
	}
}
