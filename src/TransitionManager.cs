/*
 * Runs one scene change at a time: navigateToScene sets a lock and hands the scene to the
 * transition, whose completion callback endTransition clears it.
 */
using UnityEngine;

public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager> {

	public Transition transition;

	internal bool isLocked = false;

	protected override void Start (){
		transition.gameObject.SetActive (false);
	}

	public void navigateToScene(string sceneName) {
		// Calls made while locked are dropped, not queued.
		if (!isLocked) {
			isLocked = true;

			transition.loadScene (sceneName, endTransition);
		}
	}

	void endTransition() {
		isLocked = false;
	}

}
