// Stand-in for Unity's UI and events (not Unity's code): each element keeps what it shows, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public bool interactable { get; set; } = true;

        // Listeners added by scripts are not copied by Instantiate, as in Unity
        [field: NonSerialized]
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class Scrollbar : Behaviour
    {
        private float valueField;

        /// <summary>
        /// Unlike Unity's Scrollbar, setting value here clamps but raises no onValueChanged.
        /// </summary>
        public float value { get => valueField; set => valueField = Mathf.Clamp01(value); }
    }
}
