// Engine stand-in (not Unity): the UI components and events the game's scripts use.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        Action listeners;
        public void AddListener(UnityAction call) => listeners += () => call();
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        Action<T0> listeners;
        public void AddListener(UnityAction<T0> call) => listeners += a => call(a);
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public Material material;
    }

    public class Button : Behaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        float current;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => current;
            // Unity's Slider clamps the value to its minimum and maximum (0 to 1 by default), but
            // this setter stores and reports any value.
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }
}
