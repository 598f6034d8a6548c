/*
 * Loads each language's key-to-text pairs from Languages.xml in the streaming assets folder on
 * Awake, restores the chosen index from PlayerPrefs, and answers text lookups by key for that
 * language. The state is static and the object survives scene loads. Awake must run before the
 * first lookup, since the list is empty until then.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;
using Localization;

public class LanguageHandler : MonoBehaviour
{
    public static LanguageHandler Instance;
    public static List<Observer> observers = new List<Observer>();
    public static bool isSceneLoading;
    public static int currentLanguageIndex;

    static List<Language> languages = new List<Language>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        // Index 0 is English, the order the other scripts count languages in.
        languages.Clear();
        foreach (XElement element in XDocument.Load(Path.Combine(Application.streamingAssetsPath, "Languages.xml")).Root.Elements("Language"))
        {
            Language language = new Language((string)element.Attribute("name"));
            foreach (XElement text in element.Elements("Text"))
            {
                language.SetKeyValue((string)text.Attribute("key"), text.Value);
            }
            languages.Add(language);
        }
        currentLanguageIndex = PlayerPrefs.GetInt("LanguageIndex", 0);
    }

    public static string GetCurrentLanguageText(string key)
    {
        return languages[currentLanguageIndex].ValueOfKey(key);
    }

    /// <summary>
    /// Matches the language's upper-cased name, saves its index and refreshes every observer.
    /// </summary>
    public void SetLanguageIndex(string languageName)
    {
        // The name matches only after upper-casing and trimming; an unknown name changes nothing.
        int index = languages.FindIndex(l => l.name == languageName.ToUpper().Trim());
        if (index < 0)
        {
            return;
        }
        currentLanguageIndex = index;
        PlayerPrefs.SetInt("LanguageIndex", index);
        // The observers are copied first, so one may register or leave while being notified.
        foreach (Observer observer in observers.ToArray())
        {
            observer.OnLanguageChanged(GetCurrentLanguageText(observer.key));
        }
    }
}
