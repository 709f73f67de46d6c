/*
 * startTransition shows the object and tweens in the background, then the title, before calling
 * callBack, which must not be null; endTransitionAnim tweens both out, notifies UserInterface and
 * hides the object.
 */
using UnityEngine;
using System;

public class TransitionAnim : MonoBehaviour 
{


	public GameObject backGameObject;
	public GameObject titleGameObject;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void startTransition(Action callBack)
	{
		Utils.setVisible(gameObject);
		Utils.playTween(backGameObject, true, a => 
		{
			Utils.playTween(titleGameObject, true, b => 
			{
				callBack();
			});
		});
		
	}

	public void endTransitionAnim()
	{
		Utils.playTween(titleGameObject, false, null);
		Utils.playTween(backGameObject, false, a => 
		                {
			CustomUnitySingleton<UserInterface>.Instance.endTransition();

			gameObject.SetActive(false);
		}, true, 0.7f);
	}

}
