// Stand-in for Unity's Application.LoadLevel, LoadLevelAsync and loadedLevelName (UnityEngine).
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Application
	{
		internal static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();

		public static string loadedLevelName { get; internal set; } = "";

		// Destroys every root object not kept by DontDestroyOnLoad, then sends OnLevelWasLoaded to the rest.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (!go.destroyed && go.transform.parentInternal is null && !go.persistent) Object.DestroyImmediate(go);
			loadedLevelName = name;
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy) Engine.Call(b, "OnLevelWasLoaded", 0);
		}

		// The load happens at the start of the next frame.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		internal static void RunPendingLoads()
		{
			KeyValuePair<string, AsyncOperation>[] loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (KeyValuePair<string, AsyncOperation> load in loads)
			{
				LoadLevel(load.Key);
				load.Value.isDone = true;
			}
		}
	}
}
