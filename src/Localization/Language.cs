/*
 * Stores one language's strings by key under an upper-cased, trimmed name, and lookups of missing
 * keys return an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Localization
{
    public class Language
    {
        public string name;
        public Dictionary<string, string> keyValuePair = new Dictionary<string, string>();

        public Language(string languageName)
        {
            name = languageName.ToUpper().Trim();
        }


        public string ValueOfKey(string key)
        {
            if (keyValuePair.ContainsKey(key))
                return keyValuePair[key];
            else
                return string.Empty;
        }

        public void SetKeyValue(string key, string value)
        {
            // Dictionary.Add throws ArgumentException when the key already exists, so each key can
            // be set only once per language.
            keyValuePair.Add(key, value);
        }
    }
}
