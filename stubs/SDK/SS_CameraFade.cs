// Stand-in for the SS_CameraFade screen fade: a plain stand-in, nothing is drawn; onFinish runs once delay and duration have passed on the frame clock.
using System;
using UnityEngine;

public class SS_CameraFade : MonoBehaviour
{
	private float endTime;
	private Action onFinish;

	public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay, Action onFinish = null)
	{
		SS_CameraFade fade = new GameObject("SS_CameraFade").AddComponent<SS_CameraFade>();
		fade.endTime = Time.time + delay + duration;
		fade.onFinish = onFinish;
	}

	void Update()
	{
		if (Time.time < endTime)
			return;
		Destroy(gameObject);
		if (onFinish != null)
			onFinish();
	}
}
