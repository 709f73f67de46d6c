// Stand-in for Unity's MonoBehaviour and its message calls (Awake, OnEnable, Start, Update...) (UnityEngine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Live MonoBehaviours in creation order.
		internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();

		internal bool started;

		public bool useGUILayout { get; set; } = true;

		public static void print(object message) { Debug.Log(message); }

		// Runs to the first yield now; not started on an inactive object.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			c.Advance();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}

	}

	// Finds and calls the message methods (private and inherited ones too; the most derived wins).
	internal static class Engine
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		// Exceptions are logged, as Unity does, and do not reach the caller.
		internal static void Call(Behaviour b, string name, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		// go has just become active in the hierarchy.
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.componentList.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is Behaviour b && !b.destroyed) b.Wake();
			}
			foreach (Transform child in go.transform.childList.ToArray())
				if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
		}

		// go has just become inactive in the hierarchy: OnDisable, and its coroutines end.
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.componentList.ToArray())
			{
				if (c is Behaviour b && b.enableCalled)
				{
					b.enableCalled = false;
					Call(b, "OnDisable");
				}
				if (c is MonoBehaviour mb) Coroutine.StopOwnedBy(mb);
			}
			foreach (Transform child in go.transform.childList.ToArray())
				Deactivate(child.gameObject);
		}
	}
}
