/*
 * Base for localized components: each one registers in LanguageHandler.observers while enabled
 * and, unless a scene is loading, applies its key's current text on enabling.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour
{
    public string key;

    void OnEnable()
    {
        LanguageHandler.observers.Add(this);
        if (!LanguageHandler.isSceneLoading)
        {
            OnLanguageChanged(LanguageHandler.GetCurrentLanguageText(key));
        }

    }

    void OnDisable()
    {
        LanguageHandler.observers.Remove(this);
    }

    public abstract void OnLanguageChanged(string value);

}
