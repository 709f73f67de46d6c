using UnityEngine;

/// <summary>
/// The on-screen driving input, read by the car controller each frame.
/// </summary>
public class MobileUIController : CustomUnitySingleton<MobileUIController>
{
	public IsPressedButton throttleButton;
	public IsPressedButton brakeButton;
	public IsPressedButton leftButton;
	public IsPressedButton rightButton;

	/// <summary>
	/// Auto acceleration holds the throttle down.
	/// </summary>
	public bool uiThrottle
	{
		get { return throttleButton.isPressed || DataManager.Instance.persistentObject.autoAcceleration; }
	}

	public bool uiBrakes
	{
		get { return brakeButton.isPressed; }
	}

	/// <summary>
	/// controlType true steers with the left and right buttons, false with the accelerometer.
	/// </summary>
	public float uiSteering
	{
		get
		{
			if (DataManager.Instance.persistentObject.controlType)
				return (rightButton.isPressed ? 1f : 0f) - (leftButton.isPressed ? 1f : 0f);
			return Input.acceleration.x * DataManager.Instance.persistentObject.steerSensitivity;
		}
	}
}
