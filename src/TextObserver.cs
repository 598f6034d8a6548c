/*
 * Writes the localized value into this object's TextMesh, then rebuilds the text with one line
 * break before the middle word and a space before every word.
 */
using UnityEngine;

public class TextObserver : Observer
{
    TextMesh textHolder;
    public override void OnLanguageChanged(string value)
    {
        textHolder = this.gameObject.GetComponent<TextMesh>();
        textHolder.text = value;



        // The split is on single spaces only, so runs of spaces give empty words that still count
        // toward the middle.
        var words = textHolder.text.Split(' ');
        bool addOnce = false;
        string wrapped = string.Empty;
        for (int i = 0; i < words.Length; i++)
        {
            // For four words the break goes before the third; five words also break before the
            // third, leaving three on the second line; a single word gets a leading break.
            if (words.Length % 2 == 0)
            {
                if (words.Length / 2 == i && !addOnce)
                {
                    wrapped += "\n";
                    addOnce = true;
                }
            }
            else if (words.Length % 2 != 0 && (words.Length - 1) / 2 == i && !addOnce)
            {
                
                wrapped += "\n";
                addOnce = true;
            }
            wrapped += " " + words[i];
            
        }
        textHolder.text = wrapped;
    }
}
