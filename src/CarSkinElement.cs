/*
 * Gives read-only access to a car skin's lights and centre-of-mass transform.
 */
using UnityEngine;

public class CarSkinElement : MonoBehaviour {
	private GameObject _brakeLights;
	private GameObject _reverseLights;
	private Transform _centerOfMass;
	
	public GameObject brakeLights {
		get {
			return _brakeLights;
		}
	}

	public GameObject reverseLights {
		get {
			return _reverseLights;
		}
	}

	public Transform centerOfMass {
		get {
			return _centerOfMass;
		}
	}

	void Awake () {
		// Find without a slash searches direct children only, and returns null if no child is
		// named CoM.
		_centerOfMass = transform.Find ("CoM");
	}
}
