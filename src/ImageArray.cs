/*
 * Shows one of several textures on this object's Image; setting index picks which one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageArray : MonoBehaviour {


	public int startIndex;
	public Texture2D[] textures;
	
	int _index;

	void Awake () {
		index = startIndex;	
	}

	public int index
	{
		set
		{
			// Clamps into range: with 3 textures, 5 gives 2 and -1 gives 0.
			_index = Mathf.Clamp(value, 0, textures.Length - 1);
			GetComponent<Image>().sprite = Sprite.Create(textures[_index], new Rect(0f,0f,textures[_index].width, textures[_index].height), new Vector2(0.5f, 0.5f));		
		}
		get
		{
			return _index;
		}
	}
}
