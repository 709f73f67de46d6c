/*
 * Deactivates every listed GameObject in Awake, skipping empty entries, so they begin hidden.
 */
using UnityEngine;

public class SetDisabledChildren : MonoBehaviour {

	public GameObject[] childrenGameObjects;

	void Awake () 
	{
		foreach (var childGameObject in childrenGameObjects)
		{
			if (childGameObject != null)
			{
				childGameObject.SetActive(false);
			}
		}
	}
}
