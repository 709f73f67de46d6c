// Stand-in for Unity's UI components (UnityEngine.UI): Graphic, Text, Image, Selectable, Button, Toggle, ToggleGroup, Slider.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct UIVertex { }

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		protected virtual void Start() { }

		protected virtual void OnFillVBO(List<UIVertex> vbo) { }
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		/// <summary>
		/// Any click invokes here; Unity's Button ignores clicks other than the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && interactable) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool on;
		ToggleGroup inGroup;

		// Of a group, the one that is on can't be turned off; turning one on turns the others off.
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value || !value && inGroup != null && !inGroup.toggles.Exists(t => t != this && t.on)) return;
				on = value;
				if (on && inGroup != null)
					foreach (Toggle t in inGroup.toggles.ToArray()) if (t != this) t.isOn = false;
				onValueChanged.Invoke(on);
			}
		}

		public ToggleGroup group
		{
			get { return inGroup; }
			set
			{
				if (inGroup != null) inGroup.toggles.Remove(this);
				inGroup = value;
				if (inGroup != null) inGroup.toggles.Add(this);
			}
		}

		/// <summary>
		/// As with Button, Unity's Toggle reacts only to the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && interactable) isOn = !isOn;
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		float current;

		public float value
		{
			get { return current; }
			set
			{
				// No clamping here; Unity's Slider clamps to minValue..maxValue, 0 to 1 by
				// default.
				if (current == value) return;
				current = value;
				onValueChanged.Invoke(current);
			}
		}
	}
}
