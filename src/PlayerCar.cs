/*
 * On every enable, records the skin at the car index stored in DataManager as currentSkin and
 * activates only that skin.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {
	public CarSkinElement[] cars;
	internal CarSkinElement currentSkin;

	void OnEnable () {
		currentSkin = cars [DataManager.Instance.currentCar];
		for (int i=0; i<cars.Length; i++) {
			cars [i].gameObject.SetActive (i == DataManager.Instance.currentCar);
		}
	}
}
