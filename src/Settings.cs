/*
 * Connects the settings toggles and slider to SoundManager and DataManager.persistentObject.
 * OnEnable copies the stored values into the controls and adds change listeners. Each listener
 * then writes the control's current state back. Every frame, Update shows the pedals toggle only
 * in accelerometer mode and sets auto-acceleration to the opposite of show-pedals.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	public Toggle musicToggle;
	public Toggle soundToggle;

	public Toggle useWheel;
	public Toggle useAccelerometer;
	public Toggle autoAcceleration;
	public Toggle showPedals;

	public Slider sensitivityControl;

	public bool controlType = true;

    private void Update()
    {
        if (useAccelerometer.isOn == true)
        {
            showPedals.gameObject.SetActive(true);
            // Showing pedals switches auto-acceleration off, and hiding them switches it on.
            // Whenever this changes the toggle, setAutoAcceleration runs and saves the value.
            if (showPedals.isOn == true)
            {
                autoAcceleration.isOn = false;
            }
            else
            {
                autoAcceleration.isOn = true;
            }
        }
        else
        {
            showPedals.gameObject.SetActive(false);
        }
    }

    void OnEnable ()
	{
		musicToggle.isOn = SoundManager.Instance.musicEnabled;
		musicToggle.onValueChanged.AddListener(updateMusic);

		soundToggle.isOn = SoundManager.Instance.soundEnabled;
		soundToggle.onValueChanged.AddListener(updateSound);

		controlType = DataManager.Instance.persistentObject.controlType;

		// Only the toggle for the stored mode gets the setControlType listener. The other toggle
		// is just switched off.
		if (controlType == true)
		{
			useWheel.isOn = controlType;
			useWheel.onValueChanged.AddListener(setControlType);

			useAccelerometer.isOn = false;
		}
		else
		{
			useAccelerometer.isOn = !controlType;
			useAccelerometer.onValueChanged.AddListener(setControlType);

			useWheel.isOn = false;
		}


		autoAcceleration.isOn = DataManager.Instance.persistentObject.autoAcceleration;
		autoAcceleration.onValueChanged.AddListener(setAutoAcceleration);

		showPedals.isOn = DataManager.Instance.persistentObject.showPedals;
		showPedals.onValueChanged.AddListener(setShowPedals);

		// The sensitivity slider is optional and is skipped when not assigned.
		if (sensitivityControl != null) {
			sensitivityControl.value = DataManager.Instance.persistentObject.steerSensitivity;
			sensitivityControl.onValueChanged.AddListener (updateSensitivity);
		}
	}

	public void updateMusic (bool newValue)
	{
		// Reads the toggle instead of newValue. The two match when this runs from onValueChanged.
		SoundManager.Instance.musicEnabled = musicToggle.isOn;
	}

	public void updateSound (bool newValue)
	{
		SoundManager.Instance.soundEnabled = soundToggle.isOn;
	}

	public void resetProgress ()
	{
		DataManager.Instance.resetProgress ();
	}

	public void resetTransactions ()
	{
	}

	public void updateSensitivity (float value)
	{
		DataManager.Instance.persistentObject.steerSensitivity = value;
	}

	public void setAutoAcceleration (bool newValue)
	{
		DataManager.Instance.persistentObject.autoAcceleration = autoAcceleration.isOn;
	}

	public void setControlType (bool newValue)
	{
		// Saves true for wheel mode and false for accelerometer mode.
		DataManager.Instance.persistentObject.controlType = useWheel.isOn;
	}

	public void setShowPedals (bool newValue)
	{
		DataManager.Instance.persistentObject.showPedals = showPedals.isOn;
	}

	/// <summary>
	/// Flips the mode and sets both toggles to match. The pedals toggle is animated in only for
	/// accelerometer mode, and then the mode is saved.
	/// </summary>
	public void setControlType ()
	{
		controlType = !controlType;

		useWheel.isOn = controlType;
		useAccelerometer.isOn = !controlType;
		Utils.setActiveTween(showPedals.gameObject, !controlType, true);

		DataManager.Instance.persistentObject.controlType = controlType;
	}
}
