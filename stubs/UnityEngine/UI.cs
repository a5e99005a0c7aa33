// Stand-in for the Unity engine, not Unity: the UI components that src/Assets uses.
using System;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float current;
        public float minValue;
        public float maxValue = 1;

        // Kept within the slider's range.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
