// Stand-in for Unity's Transform and RectTransform (UnityEngine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentInternal;
		internal readonly List<Transform> childList = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform() { }

		public Vector3 position
		{
			get { return parentInternal is null ? localPosition : parentInternal.TransformPoint(localPosition); }
			set { localPosition = parentInternal is null ? value : parentInternal.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentInternal is null ? localRotation : parentInternal.rotation * localRotation; }
			set { localRotation = parentInternal is null ? value : Quaternion.Inverse(parentInternal.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Setting it keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentInternal; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = LossyScale();
			Detach();
			if (!(p is null)) Attach(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p is null ? Vector3.one : p.LossyScale();
				localScale = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
			}
			bool nowActive = gameObject.activeInHierarchy;
			if (nowActive && !wasActive) Engine.Activate(gameObject);
			else if (!nowActive && wasActive) Engine.Deactivate(gameObject);
		}

		internal void Attach(Transform p)
		{
			parentInternal = p;
			p.childList.Add(this);
		}

		internal void Detach()
		{
			if (!(parentInternal is null)) parentInternal.childList.Remove(this);
			parentInternal = null;
		}

		public int childCount { get { return childList.Count; } }

		public Transform GetChild(int index) { return childList[index]; }

		// Direct children only.
		public Transform Find(string n)
		{
			// A name holding '/' is compared whole against each child's name, unlike Unity, which
			// reads it as a path down the hierarchy.
			foreach (Transform c in childList)
				if (c.name == n) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return childList.ToArray().GetEnumerator(); }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = localScale;
			Vector3 local = localPosition + localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
			return parentInternal is null ? local : parentInternal.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parentInternal is null ? p : parentInternal.InverseTransformPoint(p);
			Vector3 r = Quaternion.Inverse(localRotation) * (local - localPosition);
			Vector3 s = localScale;
			return new Vector3(Divide(r.x, s.x), Divide(r.y, s.y), Divide(r.z, s.z));
		}

		Vector3 LossyScale()
		{
			if (parentInternal is null) return localScale;
			Vector3 ps = parentInternal.LossyScale();
			return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Used by rect as the full size, which in Unity holds only when the anchors meet at one
		/// point; this stub has no anchors.
		/// </summary>
		public Vector2 sizeDelta { get; set; }

		// Centred pivot.
		public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
	}
}
