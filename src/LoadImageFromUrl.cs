/*
 * Downloads an image by URL in a coroutine run on the given MonoBehaviour, then hands the texture
 * to queued callbacks; setSpriteImage uses this to fill an Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


public class LoadImageFromUrl
{
	
	public string url;
	WWW wwwData;
	Action onDownload;

	bool isDownloadSuccess;


	public LoadImageFromUrl(MonoBehaviour monoBehaviour, string mUrl)
	{

		url = mUrl;

		monoBehaviour.StartCoroutine(loadTexture());
	}

	public Texture2D texture
	{
		get
		{
			return wwwData.texture;
		}
	}

	IEnumerator loadTexture()
	{
		wwwData = new WWW (url);
		yield return wwwData;
		// Fails on an error, or when the body starts with an HTML doctype, meaning a page came
		// back instead of an image.
		if (wwwData.isDone == false || string.IsNullOrEmpty(wwwData.error) == false || wwwData.text.IndexOf("<!DOCTYPE html>", StringComparison.Ordinal) == 0)
		{
			Debug.Log("LoadImageFromUrl: Error loading image");
			yield break;
		}
		isDownloadSuccess = true;
		if (onDownload != null)
		{
			onDownload();
			// Cleared so the queued callbacks run at most once.
			onDownload = null;
		}

	}

	public void getTextureOnDownload(Action endDownload)
	{
		// After a successful download, callbacks run at once; until then they wait. On failure they are dropped.
		if (isDownloadSuccess)
		{
			if(endDownload!=null)
			{
				endDownload();
			}
			return;
		}
		onDownload += endDownload;
	}

	public void setSpriteImage(Image image)
	{
		getTextureOnDownload(() => 
		{		   
			Texture2D tex = texture;
			// The sprite covers the full texture, with its pivot at the center.
			image.sprite = Sprite.Create(tex, new Rect(0f,0f,tex.width,tex.height), new Vector2(0.5f, 0.5f));

		});
	}
}
