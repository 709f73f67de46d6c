/*
 * Each frame, copies only the parent's yaw, so the object stays level while the car tilts.
 */
using UnityEngine;

public class CarShadow : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
		transform.rotation = Quaternion.Euler(0, transform.parent.rotation.eulerAngles.y, 0);
	}
}
