/*
 * On each language change, sets the SpriteRenderer's sprite to the sourceSprites entry at
 * LanguageHandler.currentLanguageIndex, without using the text value.
 */
using UnityEngine;

public class SpriteeObserver : Observer
{
    public SpriteRenderer targetImg;
    public Sprite[] sourceSprites;

    public override void OnLanguageChanged(string val)
    {
        targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
    }
}
