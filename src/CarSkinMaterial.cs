/*
 * Switches every listed renderer to the material at a shared index, and shows the spotlight only
 * when the index is 2.
 */
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour {

	public GameObjectMaterial[] objects;
	public GameObject spotLight;

	void Start () {
	
	}

	void Update () {
	
	}

	public void setMaterial(int index) {
		foreach (GameObjectMaterial obj in objects) {
			obj.setMaterial(index);
		}
		spotLight.SetActive(index == 2);
	}

	[System.Serializable]
	public class GameObjectMaterial {
		public GameObject gameObject;
		public Material[] materials;

		/// <summary>
		/// The object needs a Renderer, and materials must hold more than index entries, or this
		/// throws.
		/// </summary>
		public void setMaterial(int index) {
			gameObject.GetComponent<Renderer>().material = materials[index];
		}
	}
}
