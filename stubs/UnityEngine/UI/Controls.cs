// Stand-in for the Unity engine (UnityEngine): UnityEngine.UI controls (Selectable, Button, Toggle, Slider, Dropdown, InputField, ScrollRect) holding their state and firing their events. Not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// Does nothing here, unlike Unity, which makes the control the event system's current
        /// selection.
        /// </summary>
        public virtual void Select() { }
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;
        // fires onValueChanged only when the value changes
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float min, max = 1f, v;
        bool whole;
        public float minValue { get => min; set { min = value; this.value = v; } }
        public float maxValue { get => max; set { max = value; this.value = v; } }
        public bool wholeNumbers { get => whole; set { whole = value; this.value = v; } }
        public float value
        {
            get => v;
            set
            {
                float n = Mathf.Clamp(value, min, max);
                if (whole) n = Mathf.Round(n);
                if (n == v) return;
                v = n; onValueChanged.Invoke(n);
            }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class OptionData { public OptionData(string text) { this.text = text; } public string text { get; set; } }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public Text captionText { get; set; }
        List<OptionData> list = new List<OptionData>();
        int v;
        public List<OptionData> options { get => list; set { list = value; RefreshShownValue(); } }
        // fires onValueChanged only when the value changes; kept within the options
        public int value
        {
            get => v;
            set
            {
                if (list.Count == 0) return;
                int n = Mathf.Clamp(value, 0, list.Count - 1);
                if (n == v) return;
                v = n; RefreshShownValue(); onValueChanged.Invoke(n);
            }
        }
        public void AddOptions(List<string> options) { foreach (string s in options) list.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { list.Clear(); v = 0; RefreshShownValue(); }
        public void RefreshShownValue() { if (captionText != null) captionText.text = v < list.Count ? list[v].text : ""; }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        string t = "";
        public string text { get => t; set { string n = value ?? ""; if (n == t) return; t = n; onValueChanged.Invoke(n); } }
        /// <summary>
        /// Does nothing here, unlike Unity, which focuses the field so that it takes keyboard
        /// input.
        /// </summary>
        public void ActivateInputField() { }
    }

    public class ScrollRect : UIBehaviour
    {
        /// <summary>
        /// Only stored here, unlike Unity, which moves the scrolled content to match and reads the
        /// value back from the content's position.
        /// </summary>
        public float verticalNormalizedPosition { get; set; } = 1f;
    }
}
