/*
 * Shows one level slot of the current pack. updateButton fills in the number, the locked or free
 * visuals, the stars and the track details. setButton does the same and also rebinds the click so
 * it reports this slot's index. Level data is read from LevelContainer at currentPack * 4 + index.
 * Update shows the unlock button only while a video is available and the level is still locked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {
	public Text directionalLabel;
	public GameObject[] free;
	public Text lapsLabel;
	public GameObject[] locked;
	public Text modeLabel;
	public Text opponentsLabel;
	public UIDynamicTable stars;
	public Text title;
	public Text trackIndexLabel;
	public GameObject unlockButton;
	public int index;

	public void setButton(int index, bool isFree, int starsNumber, Action<int> clickAction) {
		updateButton (index, isFree, starsNumber);
		
		// Clearing the listeners first stops repeated setButton calls from stacking click
		// handlers.
		GetComponent<Button>().onClick.RemoveAllListeners();
		GetComponent<Button>().onClick.AddListener(() => clickAction(index));
	}

	public void updateButton(int index, bool isFree, int starsNumber) {
		this.index = index;

		// The number shown is one-based and two digits, so index 0 shows 01.
		title.text = (index + 1).ToString("00");
		Utils.SetActive(locked, !isFree);
		if (!isFree)
			title.gameObject.SetActive(false);
		Utils.SetActive(free, isFree);

		if (isFree)
			title.gameObject.SetActive (true);

		// The first starsNumber toggles are switched on. For example, 2 stars across 3 elements
		// gives on, on, off.
		for (int i = 0; i < stars.elementsList.Count; i++) {
			stars.elementsList[i].GetComponent<CustomToggleElements>().value = (i < starsNumber);
		}

		// Each pack holds four levels, so pack 2, slot 1 reads entry 9.
		trackIndexLabel.text = (LevelContainer.Instance.LevelArray [(DataManager.Instance.currentPack * 4) + index].trackIndex + 1).ToString();
		directionalLabel.text = LevelContainer.Instance.LevelArray [(DataManager.Instance.currentPack * 4) + index].direction.ToString();
		modeLabel.text = LevelContainer.Instance.LevelArray [(DataManager.Instance.currentPack * 4) + index].raceType.ToString();
		lapsLabel.text = LevelContainer.Instance.LevelArray [(DataManager.Instance.currentPack * 4) + index].numberOfLaps.ToString();
		opponentsLabel.text = LevelContainer.Instance.LevelArray [(DataManager.Instance.currentPack * 4) + index].numberOfOpponents.ToString();
	}

	/// <summary>
	/// Shows the unlock button while a video is ready and the level is locked.
	/// </summary>
	void Update() {
		unlockButton.SetActive(GlobalAdManager.Instance.hasVideo() && !DataManager.Instance.isLevelActive (DataManager.Instance.currentPack, index));
	}
}
