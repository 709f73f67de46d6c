/*
 * Clears its destroyed flag each time the component is enabled.
 */
using UnityEngine;

public class FrailPackage : MonoBehaviour {

	private bool destroyed;
	
	void OnEnable() {
		destroyed = false;
	}
}
