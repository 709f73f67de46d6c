/*
 * Tracks whether the pointer is held down on this button; the flag clears on enable and disable,
 * so no press outlasts the component being switched off.
 */
using UnityEngine;

public class IsPressedButton : BaseUIButtonScript 
{
	internal bool isPressed;

	void OnEnable() {
		isPressed = false;
	}

	void OnDisable() {
		isPressed = false;
	}

	public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
	{
		if (enabled)
		{
			isPressed = true;
		}
	}

	public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
	{
		if (enabled)
		{
			isPressed = false;
		}
	}
}
