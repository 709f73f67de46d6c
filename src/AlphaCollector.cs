/*
 * Fades every material under this object's renderers together. Awake records each material's
 * starting alpha, and setting alpha scales those stored values, so each material fades relative to
 * its own opacity. Awake must run before alpha is set, or no material changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlphaCollector : MonoBehaviour
{
    private float _alpha = 1;

    private readonly Dictionary<Material, float> materialsDictionary = new Dictionary<Material, float>();

    private void Awake()
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        foreach (Renderer t_renderer in renderers)
        {
            foreach (Material mat in t_renderer.materials)
            {
                if (!string.IsNullOrEmpty(getColorName(mat)))
                {
                    materialsDictionary[mat] = mat.GetColor(getColorName(mat)).a;
                }
            }
        }
    }

    public float alpha
    {
        get
        {
            return _alpha;
        }
        set
        {
            _alpha = value;

            foreach (Material material in materialsDictionary.Keys)
            {
                // Scales the stored starting alpha, not the current one, so repeated sets don't
                // compound: a starting 0.8 with value 0.5 gives 0.4, and value 1 restores 0.8.
                setAlphaMaterial(material, materialsDictionary[material] * value);
            }
        }
    }

    private static void setAlphaMaterial(Material material, float alphaValue)
    {
        Color tmpColor = material.GetColor(getColorName(material));
        tmpColor.a = alphaValue;
        material.SetColor(getColorName(material), tmpColor);
    }

    private static string getColorName(Material material)
    {
        // _Color wins when a material has both.
        if (material.HasProperty("_Color"))
        {
            return "_Color";
        }
        if (material.HasProperty("_TintColor"))
        {
            return "_TintColor";
        }
        return string.Empty;
    }

    private void OnDestroy()
    {
        foreach (Material material in materialsDictionary.Keys)
        {
            DestroyImmediate(material);
        }
    }
}
