/*
 * On each language change, sets the UI Image's sprite to the sourceSprites entry at
 * LanguageHandler.currentLanguageIndex, so sourceSprites needs an entry for every index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver : Observer
{
    public Image targetImg;
    public Sprite[] sourceSprites;

    public override void OnLanguageChanged(string val)
    {
        targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
    }
}
