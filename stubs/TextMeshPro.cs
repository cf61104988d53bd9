// A stand-in for TextMeshPro and Unity's UI: text components that keep what they are given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text;
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text;
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text) => this.text = text;
        }

        public class DropdownEvent
        {
            Action<int> calls;

            public void AddListener(Action<int> call) => calls += call;

            internal void Invoke(int value) => calls?.Invoke(value);
        }

        int current;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();

        // A new value is told to the listeners.
        public int value
        {
            get => current;
            // Out-of-range values are stored as they are here, unlike Unity's dropdown, which
            // clamps them to the options.
            set
            {
                if (value == current)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
