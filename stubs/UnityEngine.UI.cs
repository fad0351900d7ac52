// Stand-in for the engine's UI package (UnityEngine.UI): the widgets' plain state, with no drawing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Scrollbar : Selectable
    {
        float current;
        /// <summary>Kept within 0..1.</summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
