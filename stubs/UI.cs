// Stand-in for the Unity engine's UI (UnityEngine.UI), which is not rebuilt here: only the members
// the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public Image image;
        public bool interactable = true;
    }

    public class Slider : Component
    {
        float current;

        /// <summary>Clamped to 0..1, Unity's default range.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }
}
