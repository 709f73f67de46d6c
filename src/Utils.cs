using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class Utils
{
	/// <summary>
	/// Runs the delayed tween ends, so they follow the frame clock whatever happens to the tweened objects.
	/// </summary>
	class TweenRunner : MonoBehaviour { }

	static TweenRunner runner;

	public static void SetActive(GameObject[] objects, bool value)
	{
		foreach (GameObject go in objects)
			go.SetActive(value);
	}

	public static void setVisible(GameObject go)
	{
		go.SetActive(true);
	}

	/// <summary>
	/// The plainest tween: forward shows go at once; onFinished(go) runs after delay (at once
	/// without one). Going back leaves go as it is; hiding is up to onFinished. There are no
	/// per-object tweens here, so includeChildren changes nothing.
	/// </summary>
	public static void playTween(GameObject go, bool forward, Action<GameObject> onFinished = null, bool includeChildren = false, float delay = 0f)
	{
		if (forward)
			go.SetActive(true);
		if (onFinished == null)
			return;
		if (delay <= 0f)
		{
			onFinished(go);
			return;
		}
		if (runner == null)
		{
			GameObject runnerObject = new GameObject("TweenRunner");
			UnityEngine.Object.DontDestroyOnLoad(runnerObject);
			runner = runnerObject.AddComponent<TweenRunner>();
		}
		runner.StartCoroutine(finishAfter(go, onFinished, delay));
	}

	static IEnumerator finishAfter(GameObject go, Action<GameObject> onFinished, float delay)
	{
		yield return new WaitForSeconds(delay);
		onFinished(go);
	}

	/// <summary>
	/// Shows go, or hides it when its tween ends.
	/// </summary>
	public static void setActiveTween(GameObject go, bool active, bool includeChildren)
	{
		playTween(go, active, active ? null : (Action<GameObject>)(g => g.SetActive(false)), includeChildren);
	}

	public static void SetUIAlpha(GameObject go, float alpha)
	{
		foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>(true))
		{
			Color color = graphic.color;
			color.a = alpha;
			graphic.color = color;
		}
	}

	public static void setEulerZ(Transform t, float z)
	{
		Vector3 angles = t.localEulerAngles;
		angles.z = z;
		t.localEulerAngles = angles;
	}

	public static void setLocalPositionX(Transform t, float x)
	{
		Vector3 position = t.localPosition;
		position.x = x;
		t.localPosition = position;
	}

	public static void setLocalPositionY(Transform t, float y)
	{
		Vector3 position = t.localPosition;
		position.y = y;
		t.localPosition = position;
	}

	/// <summary>
	/// On the web player the page opens it, with url inside a single-quoted JavaScript string.
	/// </summary>
	public static void OpenURL(string url)
	{
		if (Application.isWebPlayer)
			Application.ExternalEval("window.open('" + url + "')");
		else
			Application.OpenURL(url);
	}
}
