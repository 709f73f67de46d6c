/*
 * Covers a scene change with an overlay: loadScene activates it and tweens in the background, then
 * the title and loading box, then loads the scene asynchronously while dots animate on the label.
 * Once loading ends, the pieces tween out in reverse and endAction runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Transition : MonoBehaviour 
{

	public GameObject backGameObject;
	public GameObject titleGameObject;
	public GameObject loadGameObject;
	public Text loadLabel;


	Action endAction;

	string _sceneName;
	bool isFirstTransitionDone;
	int dotIndex;
	Coroutine dotsCoroutine;


	public void loadScene(string sceneName, Action pEndAction)
	{
		gameObject.SetActive(true);
		endAction = pEndAction;
		_sceneName = sceneName;
		Utils.playTween(backGameObject, true, a => 
		                {
			isFirstTransitionDone = true;
			Utils.playTween(titleGameObject, true, null, true);
			Utils.playTween(loadGameObject, true, null, true);
			
			StartCoroutine(LoadScene ());
		});
		
		dotsCoroutine = StartCoroutine(dotsAnim());
	}

	IEnumerator LoadScene() 
	{ 
		yield return new WaitForSeconds(0.5f);
		AsyncOperation async = Application.LoadLevelAsync (_sceneName); 
		// Waits for both the scene load and the background tween to finish.
		while (!async.isDone || !isFirstTransitionDone) 
		{ 
			yield return null; 
		} 
		dotsStop();

		yield return new WaitForSeconds(0.1f);
		Utils.playTween(loadGameObject, false, null);
		// Each callback nests the next, so the background hides only after the title finishes, and
		// endAction runs last.
		Utils.playTween(titleGameObject, false, delegate
		                {
			Utils.playTween(backGameObject, false, delegate
			                {
				gameObject.SetActive(false);
				if (endAction != null)
				{
					endAction();
				}
			});
		});
	}

	IEnumerator dotsAnim()
	{
		// Stops when the object is disabled; dotsStop may end it sooner.
		while (isActiveAndEnabled)
		{
			switch(dotIndex)
			{
			case 0:
				loadLabel.text = "Loading ";
				break;
			case 1:
				loadLabel.text = "Loading .";
				break;
			case 2:
				loadLabel.text = "Loading ..";
				break;
			case 3:
				loadLabel.text = "Loading ...";
				break;
			}
			// Cycles from 0 to 3: after 3, (3+1)%4 gives 0.
			dotIndex = (dotIndex+1) % 4;
			yield return new WaitForSeconds(0.15f);
		}
		
	}
	
	void dotsStop()
	{
		if (dotsCoroutine != null)
		{
			StopCoroutine(dotsCoroutine);
			dotsCoroutine = null;
		}
		loadLabel.text = "Loading ...";
	}

}
