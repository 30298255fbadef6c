// Stand-in for Unity: UnityEngine.UI (Text, Image, Button, InputField) and UnityEngine.Events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var call in listeners) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// image here is the object's own Image, whereas Unity returns the target graphic as an Image.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>The Image on the button's own object.</summary>
        public Image image => GetComponent<Image>();
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
