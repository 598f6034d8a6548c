// Stand-in for the PlayerPrefsX array helper: int and string arrays kept in PlayerPrefs under their key.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray) { PlayerPrefs.SetString(key, JsonSerializer.Serialize(intArray)); }

    public static int[] GetIntArray(string key)
    {
        return PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<int[]>(PlayerPrefs.GetString(key)) : new int[0];
    }

    public static void SetStringArray(string key, string[] stringArray) { PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray)); }

    /// <summary>With nothing saved, an array of defaultSize entries that all hold defaultValue.</summary>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key)) return JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key));
        string[] array = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++) array[i] = defaultValue;
        return array;
    }
}
