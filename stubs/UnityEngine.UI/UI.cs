// Stands in for Unity's UI: Image, Text and Button, whose onClick the console player taps.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>
        /// Copies all listeners and points those bound to copied objects at their copies. Unity's
        /// Instantiate keeps only listeners set in the inspector, not ones added with AddListener.
        /// </summary>
        internal UnityEvent Remap(Dictionary<object, object> copies)
        {
            var remapped = new UnityEvent();
            foreach (var call in listeners)
                remapped.AddListener(copies.TryGetValue(call.Target ?? this, out var target)
                    ? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
            return remapped;
        }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
        public Material material = new Material();
    }

    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
