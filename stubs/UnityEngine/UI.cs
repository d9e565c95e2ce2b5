// Stand-in for Unity's UnityEngine.Events and UnityEngine.UI members that the game calls (Image,
// RawImage, Text, Button, Toggle, Slider, ScrollRect, GridLayoutGroup). No layout or drawing:
// values are kept and events raised. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// A method to call: one the host wired as the Inspector would (kept by Instantiate, pointed at
    /// the clone, with its fixed arguments if any), or one added at run time (not cloned).
    /// </summary>
    internal sealed class Listener : IHostClone
    {
        readonly Delegate call;
        readonly object[] args;
        readonly bool wired;

        internal Listener(Delegate call, object[] args, bool wired)
        {
            this.call = call;
            this.args = args.Length > 0 ? args : null;
            this.wired = wired && call.Target is Object;
        }

        internal void Invoke(object value)
        {
            call.DynamicInvoke(call.Method.GetParameters().Length == 0 ? null : args ?? new[] { value });
        }

        public object CloneFor(Dictionary<object, object> map)
        {
            if (!wired)
                return null;
            object target = Host.CloneValue(call.Target, map);
            object[] newArgs = (args ?? new object[0]).Select(arg => Host.CloneValue(arg, map)).ToArray();
            return new Listener(Delegate.CreateDelegate(call.GetType(), target, call.Method), newArgs, true);
        }
    }

    public abstract class UnityEventBase : IHostClone
    {
        List<Listener> listeners = new List<Listener>();

        /// <summary>Host surface: wires a listener as the Inspector would, with a fixed argument if given.</summary>
        public void AddPersistentListener(Delegate call, params object[] args)
        {
            listeners.Add(new Listener(call, args, true));
        }

        protected void Add(Delegate call)
        {
            listeners.Add(new Listener(call, new object[0], false));
        }

        protected void Raise(object value)
        {
            foreach (Listener listener in listeners.ToArray())
                listener.Invoke(value);
        }

        public object CloneFor(Dictionary<object, object> map)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            copy.listeners = (List<Listener>)Host.CloneValue(listeners, map);
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void Invoke()
        {
            Raise(null);
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void Invoke(T0 arg0)
        {
            Raise(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Blank art has no size of its own: the rect is left as it is.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool state = true;

        public bool isOn
        {
            get { return state; }
            set
            {
                if (state == value)
                    return;
                state = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : MonoBehaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                if (current == value)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
        public Vector2 velocity;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
    }
}
