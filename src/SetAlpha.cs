/*
 * Applies the inspector-set alpha via Utils.SetUIAlpha on Awake, and again on each enable when
 * onEnable is true.
 */
using UnityEngine;

public class SetAlpha : MonoBehaviour
{
    [Range(0, 1)]
    public float alpha;

    public bool onEnable = true;

    void Awake()
    {
        Utils.SetUIAlpha(gameObject, alpha);
    }

    void OnEnable()
    {
        // Unity calls OnEnable right after Awake on first activation, so the alpha is applied
        // twice then.
        if (onEnable)
        {
            Utils.SetUIAlpha(gameObject, alpha);
        }
    }
}
