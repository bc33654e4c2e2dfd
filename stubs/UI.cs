// Stand-in for the engine's UI (UnityEngine.UI): the values the scripts set and read, nothing drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Scrollbar : Component
    {
        float v;
        /// <summary>Held within 0 to 1.</summary>
        public float value { get => v; set => v = Math.Clamp(value, 0f, 1f); }
    }
}
