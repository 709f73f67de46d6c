// Stand-in for Unity's Object: destroyed-equals-null, Destroy, DontDestroyOnLoad, Instantiate, FindObjectOfType (UnityEngine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		internal static bool IsNull(Object o) { return o is null || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		internal static readonly List<Object> destroyQueue = new List<Object>();

		// Deferred to the end of the frame (Host.Step).
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) destroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.DestroyComponent();
			else obj.destroyed = true;
		}

		internal static void RunDestroyQueue()
		{
			Object[] queued = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queued) DestroyImmediate(o);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go is null) return;
			Transform t = go.transform;
			while (!(t.parentInternal is null)) t = t.parentInternal;
			t.gameObject.persistent = true;
		}

		// Active objects only, in creation order.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.all)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.componentList)
					if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		// Clones the GameObject hierarchy of a GameObject or Component; references inside it point at the clones.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject or Component can be cloned here, any other Object failing this
			// cast, while Unity clones such objects too.
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			if (copy.activeInHierarchy) Engine.Activate(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.layer = source.layer;
			go.activeSelfInternal = source.activeSelf;
			map[source] = go;
			foreach (Component c in source.componentList)
			{
				Component k;
				if (c is Transform t)
				{
					Transform kt = t is RectTransform ? go.UseRectTransform() : go.transform;
					kt.localPosition = t.localPosition;
					kt.localRotation = t.localRotation;
					kt.localScale = t.localScale;
					k = kt;
				}
				else
				{
					k = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(k);
				}
				if (k is Behaviour kb) kb.enabledInternal = ((Behaviour)c).enabledInternal;
				map[c] = k;
			}
			if (!(parent is null)) go.transform.Attach(parent);
			foreach (Transform child in source.transform.childList)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// Value types and strings are copied, Object references remapped, arrays and List<> copied with
		// remapped elements; other reference types are shared unless the clone's constructor made its own
		// (so UnityEvents and dictionaries are not shared); delegates are not copied.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Transform) && t != typeof(Component); t = t.BaseType)
			{
				// Every field is copied here, private unserialized ones included, unlike Unity's
				// Instantiate, which copies only serialized fields and deep-copies serializable
				// class instances.
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(from);
					if (v is Object o) v = Remap(o, map);
					else if (v is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e) copy.SetValue(Remap(e, map), i);
						v = copy;
					}
					else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) copy.Add(e is Object eo ? Remap(eo, map) : e);
						v = copy;
					}
					else if (v is Delegate) continue;
					else if (v != null && !v.GetType().IsValueType && !(v is string) && f.GetValue(to) != null) continue;
					f.SetValue(to, v);
				}
			}
		}

		static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			return map.TryGetValue(o, out Object r) ? r : o;
		}
	}
}
