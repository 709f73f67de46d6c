using UnityEngine;

/// <summary>
/// Shows its "on" objects when value is true and its "off" objects when it is false.
/// </summary>
public class CustomToggleElements : MonoBehaviour
{
	public GameObject[] on;
	public GameObject[] off;

	bool _value;

	public bool value
	{
		get { return _value; }
		set
		{
			_value = value;
			Utils.SetActive(on, value);
			Utils.SetActive(off, !value);
		}
	}
}
