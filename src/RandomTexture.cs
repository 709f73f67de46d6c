/*
 * At start, gives the renderer one material picked at random from the list.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour {

	public Material[] materials;

	// Use this for initialization
	void Start () 
	{
		transform.GetComponent<Renderer>().material = materials [Random.Range (0, materials.Length)];
	}
}
