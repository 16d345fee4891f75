/*
 * On start, switches the built-in Arial font and every font in fonts to point-filtered atlas
 * textures, so glyphs render unsmoothed.
 */
using UnityEngine;
using TMPro;

public class fontFix : MonoBehaviour
{
    public Font[] fonts;
    Font arial;
    // Start is called before the first frame update
    void Start()
    {
        arial = Resources.GetBuiltinResource<Font>("Arial.ttf");
        arial.material.mainTexture.filterMode = FilterMode.Point;

        for (int i = 0; i < fonts.Length; i++)
        {
            fonts[i].material.mainTexture.filterMode = FilterMode.Point;
        }
    }
}
