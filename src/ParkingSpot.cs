/*
 * Marks a spot as a checkpoint or a parking place. setFocus makes it active and fully opaque, then
 * shows either its focused or its disabled visual.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	public ParkingSpotType type;
	public GameObject focusGameObject;
	public GameObject disabledGameObject;

	public void setFocus(bool value)
	{
		// Needs an AlphaCollector on the same object, or this throws.
		GetComponent<AlphaCollector>().alpha = 1f;
		gameObject.SetActive(true);
		this.focusGameObject.SetActive(value);
		this.disabledGameObject.SetActive(!value);
	}

	#region Helper Classes/Enums

	public enum ParkingSpotType
	{
		CheckPoint,
		ParkingPlace
	}
	#endregion
}
