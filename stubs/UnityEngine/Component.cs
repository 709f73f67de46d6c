// Stand-in for Unity's Component and Behaviour (UnityEngine).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

		// OnDisable and OnDestroy at once; a Transform is never removed.
		internal void DestroyComponent()
		{
			// Unity logs an error for a Transform instead of returning silently.
			if (this is Transform) return;
			if (this is Behaviour b)
			{
				if (b.enableCalled) { b.enableCalled = false; Engine.Call(b, "OnDisable"); }
				if (b is MonoBehaviour mb) Coroutine.StopOwnedBy(mb);
				if (b.awoken) Engine.Call(b, "OnDestroy");
			}
			destroyed = true;
			owner.componentList.Remove(this);
			if (this is MonoBehaviour m) MonoBehaviour.all.Remove(m);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledInternal = true;
		internal bool awoken;
		internal bool enableCalled;

		public bool enabled
		{
			get { return enabledInternal; }
			set
			{
				if (enabledInternal == value) return;
				enabledInternal = value;
				if (!awoken || !gameObject.activeInHierarchy) return;
				if (value && !enableCalled) { enableCalled = true; Engine.Call(this, "OnEnable"); }
				else if (!value && enableCalled) { enableCalled = false; Engine.Call(this, "OnDisable"); }
			}
		}

		// True between OnEnable and OnDisable.
		public bool isActiveAndEnabled { get { return enableCalled; } }

		// Awake on first activation, then OnEnable if enabled.
		internal void Wake()
		{
			if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			if (enabledInternal && !enableCalled && !destroyed && gameObject.activeInHierarchy)
			{
				enableCalled = true;
				Engine.Call(this, "OnEnable");
			}
		}
	}
}
