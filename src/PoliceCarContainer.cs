/*
 * On Awake, lists the direct children that have a PoliceCar component. Each time the container is
 * enabled, it reactivates every direct child.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoliceCarContainer : MonoBehaviour {

	internal List<Transform> policeCars =  new List<Transform>();
    
    void Awake() {
		foreach(Transform trans in transform) {
			if(trans.GetComponent<PoliceCar>() != null) {
				policeCars.Add(trans);
			}
		}
	}

	void OnEnable() {
		foreach(Transform trans in transform) {
			trans.gameObject.SetActive(true);
		}
	}
}
