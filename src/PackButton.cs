/*
 * Labels a pack button, shows its locked or free visuals, and rebinds its click so it reports the
 * pack index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PackButton : MonoBehaviour {
	public Text title;
	
	public GameObject[] locked;
	public GameObject[] free;

	public void setButton(int index, bool isFree, Action<int> clickAction) {
		// Index 0 shows PACK 01.
		title.text = "PACK " + (index + 1).ToString("00");
		Utils.SetActive (locked, !isFree);
		Utils.SetActive (free, isFree);

		// Clearing the listeners first stops repeated setButton calls from stacking click
		// handlers.
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => clickAction(index));
	}
}
