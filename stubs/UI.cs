// Stand-in for UnityEngine.UI: Text, Image, Slider, Toggle and Button keep their state for tests to
// read; a slider keeps its value inside its range.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public HorizontalWrapMode horizontalOverflow;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public bool interactable = true;
        public Transition transition = Transition.ColorTint;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// isOn is a plain field here, so setting it runs no onValueChanged listeners, as a Unity
        /// Toggle would.
        /// </summary>
        public bool isOn;
    }

    public class Slider : Selectable
    {
        float min, max = 1, current;
        bool whole;
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public bool wholeNumbers { get { return whole; } set { whole = value; this.value = current; } }
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, min, max);
                current = whole ? Mathf.RoundToInt(v) : v;
            }
        }
    }
}
