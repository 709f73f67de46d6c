using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps number active copies of the inactive template element under the table.
/// </summary>
public class UIDynamicTable : MonoBehaviour
{
	public int number;
	public GameObject element;
	public List<GameObject> elementsList = new List<GameObject>();

	void Awake()
	{
		refresh();
	}

	public void refresh()
	{
		while (elementsList.Count < number)
		{
			GameObject copy = Instantiate(element);
			copy.transform.SetParent(transform, false);
			copy.SetActive(true);
			elementsList.Add(copy);
		}
		while (elementsList.Count > number)
		{
			Destroy(elementsList[elementsList.Count - 1]);
			elementsList.RemoveAt(elementsList.Count - 1);
		}
	}
}
