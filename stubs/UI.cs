// Stand-in for Unity's UI and events: the members the game's scripts call, and what the console's
// show prints of each.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";

        internal override string Describe() => " \"" + text + "\"";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;

        /// <summary>Sizes the image to its sprite's rect.</summary>
        public void SetNativeSize() => rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);

        internal override string Describe()
        {
            return (sprite == null ? "" : " sprite=" + sprite.name) + (color.Equals(new Color(1, 1, 1, 1)) ? "" : " color=" + color);
        }
    }

    public class Slider : MonoBehaviour
    {
        public float value;

        internal override string Describe() => " value=" + value.ToString("0.00", CultureInfo.InvariantCulture);
    }

    public class Button : MonoBehaviour
    {
        /// <summary>
        /// Unity's Button lets onClick be replaced with a new event; this stub has no setter.
        /// </summary>
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
