/*
 * Saves the local position and rotation once in Awake and restores them each time the object is
 * enabled, also zeroing any Rigidbody's velocities.
 */
using UnityEngine;

public class ObjectResetPos : MonoBehaviour {

	Vector3 originalPosition;
	Quaternion originalRotation;

	// Use this for initialization
	void Awake () {
		originalPosition = transform.localPosition;
		originalRotation = transform.localRotation;
	}

	void OnEnable() 
	{
		transform.localPosition = originalPosition;
		transform.localRotation = originalRotation;
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}

	}
}
