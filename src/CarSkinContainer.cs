/*
 * On Awake, picks the skin at the car index stored in DataManager and activates only that one.
 */
using UnityEngine;

public class CarSkinContainer : MonoBehaviour {

	public CarSkinElement[] cars;
	internal CarSkinElement currentSkin;

	void Awake () {
		// An index outside cars throws here, before any skin is toggled.
		currentSkin = cars[DataManager.Instance.currentCar];
		
		for(int i = 0; i < cars.Length; i++) {
			if (i == DataManager.Instance.currentCar) {
				cars[i].gameObject.SetActive(true);
			}
			else {
				cars[i].gameObject.SetActive(false);
			}
		}
	}
	
	void Start () {
	
	}
}
