// Stand-in for the Unity engine's UI parts (UnityEngine.UI); it is not the engine. Text and Image
// keep what they are given and draw nothing.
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
        public bool interactable = true;
    }

    /// <summary>
    /// value stays within minValue..maxValue and is clamped again when they change; a new Slider
    /// runs from 0 to 1.
    /// </summary>
    public class Slider : Component
    {
        float min, max = 1, current;

        public float minValue
        {
            get { return min; }
            set
            {
                min = value;
                this.value = current;
            }
        }

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get { return current; }
            set { current = value < min ? min : value > max ? max : value; }
        }
    }
}
