using System;
using UnityEngine;
using UnityEngine.UI;

public class FramesAnimationUI : MonoBehaviour
{
    /// <summary>
    /// List of textures to loop through.
    /// </summary>

    public Texture2D[] textures;

    /// <summary>
    /// Delay between frame switches
    /// </summary>

    public float delay = 1f;

    /// <summary>
    /// Whether the texture switching should be looped
    /// </summary>

    public bool loop = true;

    // Cached reference to the image
    private Image image;

    // Time accumulated since the last frame switch
    private float mDelta;

    // Used to calculate current animation frame
    private int mIndex;

    /// <summary>
    /// 1 plays forward, -1 plays backward and 0 means stopped. Frames never advance until play sets
    /// it.
    /// </summary>
    private int direction;

    private bool mActive = true;

    private Action endAction;

    // The sprite made for the shown frame, destroyed when the next one replaces it
    private Sprite mSprite;

    [ContextMenu("Sort Textures")]
    public void SortTextures()
    {
        Array.Sort(textures, delegate (Texture2D x, Texture2D y) { return String.Compare(x.name, y.name); });
    }

	// Use this for initialization
	void Start () {
        image= GetComponent<Image>();
    }

    // Update is called once per frame
    void Update () {
	 // A single texture is never animated.
	 if (mActive && textures.Length > 1  && direction!=0)
		{
			mDelta += Time.deltaTime;

			if (delay <= mDelta)
			{
				// The overshoot is kept so timing doesn't drift: with delay 0.1 and mDelta 0.13,
				// 0.03 carries over.
				mDelta = (delay > 0f) ? mDelta - delay : 0f;
                mIndex += direction;

                // Going backward ends past 0 and wraps to the last frame. Going forward
                // wraps to 0.
                if (mIndex >= textures.Length || mIndex<0)
				{
					if (loop)
                    {
                        mIndex = (mIndex <= 0) ? textures.Length - 1 : 0;
                    }
					else
					{
						mActive = false;
                        if (endAction != null){
                            endAction();
                            // Cleared so the end callback fires only once per play.
                            endAction = null;
                        }
                    }
                 }
                // Keeps the index in range after a non-looping end.
                mIndex = Mathf.Clamp(mIndex, 0, textures.Length - 1);
                if (mSprite != null) Destroy(mSprite);
                image.sprite = mSprite = Sprite.Create(textures[mIndex], new Rect(0f, 0f, textures[mIndex].width, textures[mIndex].height), new Vector2(0.5f, 0.5f));
            }
		}
	}

    public void play(bool pDirection=true ,Action pEndAction = null) {
         direction = pDirection?1:-1; 
         mActive = true;
         endAction = pEndAction;
    }

    public void stop() {
         direction = 0;
         mActive = false;
         endAction = null;
    }


 }
