/*
 * At start, chooses which 'more games' object to show based on the web cobrand. Exit only hides
 * the panel.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {
	public GameObject moreGamesObject;
	public GameObject moreGamesObject2;

	void Start() {
        // For the three listed cobrands, the first object is hidden and the optional second one is
        // shown. For any other cobrand, only the second is hidden and the first keeps its scene
        // state.
        if (CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.fog
			|| CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.myPlayYard
			|| CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.y8) {
			moreGamesObject.SetActive(false);
			if (moreGamesObject2 != null)
				moreGamesObject2.SetActive(true);
		}
		else if (moreGamesObject2 != null) {
			moreGamesObject2.SetActive(false);
		}
	}

	public void clickExit() {
		gameObject.SetActive(false);
    }
}
