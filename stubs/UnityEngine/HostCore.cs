// Stand-in for the Unity player's frame loop: the Host's core part (Step, Reset, Quit, Pause) (UnityEngine).
namespace UnityEngine
{
	public static partial class Host
	{
		static partial void ResetServices();
		static partial void ResetSdks();
		static partial void EndFrame();

		// One frame: pending loads, pending Starts, Update, coroutines, LateUpdate, OnGUI, queued destroys, EndFrame.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Time.frameCount++;
			Application.RunPendingLoads();
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
			{
				if (b.destroyed || !b.enableCalled || b.started) continue;
				b.started = true;
				Engine.Call(b, "Start");
			}
			Send("Update");
			Coroutine.RunAll();
			Send("LateUpdate");
			Send("OnGUI");
			Object.RunDestroyQueue();
			EndFrame();
		}

		static void Send(string method)
		{
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (!b.destroyed && b.enableCalled && b.started) Engine.Call(b, method);
		}

		// Marks every object destroyed without callbacks and clears the engine's state.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all)
			{
				go.destroyed = true;
				foreach (Component c in go.componentList) c.destroyed = true;
			}
			GameObject.all.Clear();
			MonoBehaviour.all.Clear();
			Coroutine.running.Clear();
			Object.destroyQueue.Clear();
			Application.pendingLoads.Clear();
			Time.now = 0;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			ResetServices();
			ResetSdks();
		}

		// OnApplicationQuit on every live MonoBehaviour.
		public static void Quit()
		{
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (!b.destroyed) Engine.Call(b, "OnApplicationQuit");
		}

		// OnApplicationPause(paused) on every live MonoBehaviour.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in MonoBehaviour.all.ToArray())
				if (!b.destroyed) Engine.Call(b, "OnApplicationPause", paused);
		}
	}
}
