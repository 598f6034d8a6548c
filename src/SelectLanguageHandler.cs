/*
 * Keeps a Dropdown in step with LanguageHandler: Awake shows the current language index, and
 * SelectLanguage passes the selected caption text to SetLanguageIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler : MonoBehaviour
{
    public Dropdown dropDownListMultiLanguage;

    void Awake()
    {
        dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex; 
    }

    public void SelectLanguage()
    {
        LanguageHandler.Instance.SetLanguageIndex(dropDownListMultiLanguage.captionText.text);
    }
}
