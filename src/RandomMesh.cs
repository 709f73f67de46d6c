/*
 * On Awake, swaps in one mesh chosen at random from the array.
 */
using UnityEngine;

public class RandomMesh : MonoBehaviour {

	public Mesh[] meshes;

	void Awake () 
	{
		gameObject.GetComponent<MeshFilter>().mesh = meshes [Random.Range (0, meshes.Length)];
	}
}
