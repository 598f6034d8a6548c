using UnityEngine;

public class TextObserver : Observer
{
    TextMesh textHolder;
    public override void OnLanguageChanged(string value)
    {
        textHolder = this.gameObject.GetComponent<TextMesh>();
        textHolder.text = value;



        // Splits on spaces and puts one line break before the middle word; every word gets a
        // leading space.
        var s = textHolder.text.Split(' ');
        bool addOnce = false;
        string ss = string.Empty;
        for (int i = 0; i < s.Length; i++)
        {
            // Four words "a b c d" give " a b\n c d"; three words give " a\n b c".
            if (s.Length % 2 == 0)
            {
                if (s.Length / 2 == i && !addOnce)
                {
                    ss += "\n";
                    addOnce = true;
                }
            }
            else if (s.Length % 2 != 0 && (s.Length - 1) / 2 == i && !addOnce)
            {
                
                ss += "\n";
                addOnce = true;
            }
            ss += " " + s[i];
            
        }
        textHolder.text = ss;
    }
}
