// Stand-in for the game engine's UI components (UnityEngine.UI): data holders, scripts as in the
// engine; a Button's onClick holds the handlers the scene wires to it; a Dropdown's caption
// follows its value, and setting the value raises onValueChanged.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Imitates the engine's UI and event classes with plain fields and listener lists.
    /// </summary>
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        int selected;

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return selected; }
            set
            {
                // With no options, this stub keeps any value and may raise onValueChanged, while
                // Unity then leaves the value unchanged.
                if (options.Count > 0) value = System.Math.Clamp(value, 0, options.Count - 1);
                bool changed = value != selected;
                selected = value;
                if (captionText != null && options.Count > 0) captionText.text = options[value].text;
                if (changed) onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<System.Action> listeners = new List<System.Action>();

        public void AddListener(System.Action call) { listeners.Add(call); }
        public void Invoke() { foreach (System.Action call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<System.Action<T0>> listeners = new List<System.Action<T0>>();

        public void AddListener(System.Action<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg) { foreach (System.Action<T0> call in listeners.ToArray()) call(arg); }
    }
}
