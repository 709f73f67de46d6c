/*
 * Runs the two-step level picker. OnEnable shows the pack list and binds each pack button.
 * Clicking an unlocked pack stores it in DataManager.currentPack and tweens to the level list. The
 * level buttons are filled only once the pack list's hide tween completes. Clicking an unlocked
 * level stores it and opens the garage. A locked level can be unlocked by watching a video ad,
 * after which only that one button is refreshed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
	public GameObject packsObject;
	public GameObject levelsObject;
	public UIDynamicTable packsTable;
	public UIDynamicTable levelsTable;

	private int currentPack {
		get { return DataManager.Instance.currentPack; }
		set { DataManager.Instance.currentPack = value; }
	}

	void Start() {
				
	}

	void OnEnable() {
		Utils.setVisible (packsObject);
		levelsObject.SetActive (false);

		for (int i = 0; i < packsTable.elementsList.Count; i++) {
			packsTable.elementsList[i].GetComponent<PackButton>().setButton(i, DataManager.Instance.isPackActive(i), new Action<int>(clickPack));
		}
	}

	public void clickPack(int index) {
		if (DataManager.Instance.isPackActive(index)) {
			// currentPack is set before the tween starts, so isLevelActive and the level buttons'
			// track lookups both use the new pack.
			currentPack = index;

			Utils.playTween(packsObject, false, delegate(GameObject go) {
				packsObject.SetActive(false);
				Utils.playTween(levelsObject, true);

				for (int i = 0; i < levelsTable.elementsList.Count; i++) {
					levelsTable.elementsList[i].GetComponent<LevelButton>().setButton(i, DataManager.Instance.isLevelActive(currentPack, i), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(i)], new Action<int>(clickLevel));
				}
			});
		}
	}

	public void clickLevel(int index) {
		if (DataManager.Instance.isLevelActive(currentPack, index)) {
			DataManager.Instance.currentLevel = index;
			UserInterface.Instance.changeScreen(ScreenName.Garage);
		}
		else if (GlobalAdManager.Instance.hasVideo()) {
			// The unlock and the button refresh happen inside the callback given to showVideoAds.
			// The placement is passed as the enum member's name.
			GlobalAdManager.Instance.showVideoAds(delegate() {
				DataManager.Instance.unlockLevel(currentPack, index);
				levelsTable.elementsList[index].GetComponent<LevelButton>().updateButton(index, DataManager.Instance.isLevelActive(currentPack, index), DataManager.Instance.persistentObject.starsLevels[DataManager.Instance.getLevelNormal(index)]);
			},GlobalAdManager.VideoAdsPlacement.unlockLevel.ToString() );
		}
	}

	/// <summary>
	/// Reverses clickPack: the level list is turned off when its hide tween completes, and then the
	/// pack list tweens back in.
	/// </summary>
	public void backToPanels() {
		Utils.playTween(levelsObject, false, delegate(GameObject go) {
			levelsObject.SetActive(false);
			Utils.playTween(packsObject, true);
		});
	}
}
