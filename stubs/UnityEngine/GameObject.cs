// Stand-in for Unity's GameObject (UnityEngine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Live GameObjects in creation order.
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> componentList = new List<Component>();
		internal bool activeSelfInternal = true;
		internal bool persistent;
		bool dying;

		/// <summary>
		/// Any int is kept here, unlike Unity, which accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			all.Add(this);
		}

		public Transform transform { get { return (Transform)componentList[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfInternal; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parentInternal;
				return activeSelfInternal && (p is null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfInternal == value || destroyed) return;
			bool was = activeInHierarchy;
			activeSelfInternal = value;
			if (activeInHierarchy == was) return;
			if (value) Engine.Activate(this);
			else Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Adds what RequireComponent names first; Awake and OnEnable run now if the object is active.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			if (type == typeof(RectTransform)) return UseRectTransform();
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is Behaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			componentList.Add(c);
			if (c is MonoBehaviour mb) MonoBehaviour.all.Add(mb);
		}

		// A RectTransform takes the Transform's place, keeping its values, parent and children.
		internal RectTransform UseRectTransform()
		{
			Transform old = transform;
			if (old is RectTransform existing) return existing;
			var rt = new RectTransform { owner = this };
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			rt.parentInternal = old.parentInternal;
			if (!(old.parentInternal is null))
				old.parentInternal.childList[old.parentInternal.childList.IndexOf(old)] = rt;
			rt.childList.AddRange(old.childList);
			foreach (Transform child in rt.childList) child.parentInternal = rt;
			componentList[0] = rt;
			old.destroyed = true;
			return rt;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in componentList)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in componentList)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in componentList)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		// Self included, depth first; inactive objects only when includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.componentList)
				if (c is T t) list.Add(t);
			foreach (Transform child in go.transform.childList)
				Collect(child.gameObject, includeInactive, list);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; !(t is null); t = t.parentInternal)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.componentList)
					if (c is T found) return found;
			}
			return default(T);
		}

		// Active objects only.
		public static GameObject Find(string name)
		{
			// Only an exact name matches here, unlike Unity, whose Find also takes a hierarchy
			// path with slashes.
			foreach (GameObject go in all)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		// OnDisable (if active), then OnDestroy down the hierarchy; the object leaves its parent.
		internal void DestroyTree()
		{
			if (dying) return;
			if (activeInHierarchy) Engine.Deactivate(this);
			Kill();
			transform.Detach();
		}

		void Kill()
		{
			dying = true;
			foreach (Component c in componentList.ToArray())
				if (c is Behaviour b && b.awoken && !b.destroyed) Engine.Call(b, "OnDestroy");
			foreach (Transform child in transform.childList.ToArray())
				child.gameObject.Kill();
			foreach (Component c in componentList)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) { MonoBehaviour.all.Remove(mb); Coroutine.StopOwnedBy(mb); }
			}
			destroyed = true;
			all.Remove(this);
		}
	}
}
