// Stand-in for Unity's Renderer, Material, MeshFilter, Mesh, Camera, Rigidbody, Collider, AudioListener, ScriptableObject, Texture (UnityEngine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] slots = new Material[0];

		public Material sharedMaterial
		{
			get { return slots.Length > 0 ? slots[0] : null; }
			set
			{
				if (slots.Length == 0) slots = new Material[1];
				slots[0] = value;
			}
		}

		// Getting it makes a per-renderer copy unless this renderer already owns it.
		public Material material
		{
			get { return slots.Length > 0 ? Own(0) : null; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < slots.Length; i++) Own(i);
				return (Material[])slots.Clone();
			}
			set { slots = (Material[])value.Clone(); }
		}

		Material Own(int i)
		{
			Material m = slots[i];
			if (m is null || ReferenceEquals(m.owner, this)) return m;
			slots[i] = new Material(m) { name = m.name + " (Instance)", owner = this };
			return slots[i];
		}
	}

	// Colours by property name; HasProperty is true for the names that were set.
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal Renderer owner;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color GetColor(string propertyName)
		{
			colors.TryGetValue(propertyName, out Color c);
			return c;
		}

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }

		/// <summary>
		/// Unity's HasProperty instead checks the shader's properties, set or not.
		/// </summary>
		public bool HasProperty(string propertyName) { return colors.ContainsKey(propertyName); }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Mesh : Object { }

	public class Camera : Behaviour
	{
		public float[] layerCullDistances { get; set; } = new float[32];
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
	}

	public class Collider : Component { }

	public class AudioListener : Behaviour { }

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Unlike Unity's CreateInstance, this does not call Awake or OnEnable on the new object.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
}
