// Stand-in for the Unity UI module (UnityEngine.UI): the state of the widgets that the scripts
// read and write. Nothing is drawn; the host prints it.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class InputField : Component
    {
        public string text = "";
    }

    /// <summary>
    /// The value is kept between minValue and maxValue, as the engine's slider keeps it.
    /// </summary>
    public class Slider : Component
    {
        float min = 0f, max = 1f, current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }

        public float maxValue { get { return max; } set { max = value; this.value = current; } }

        public float value
        {
            get { return current; }
            set { current = value < min ? min : value > max ? max : value; }
        }
    }
}
