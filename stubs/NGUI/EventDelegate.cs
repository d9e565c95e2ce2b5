// Replacement for NGUI's EventDelegate, UIToggle and NGUITools members that the game calls,
// written from its calls, not NGUI's code.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventDelegate : IHostClone
{
    public delegate void Callback();

    /// <summary>Removed from its list once it has run.</summary>
    public bool oneShot;
    readonly Listener listener;

    /// <summary>A call to a method, with its arguments if any; one on a component follows Instantiate's clone.</summary>
    public EventDelegate(Delegate call, params object[] args)
        : this(new Listener(call, args, true))
    {
    }

    EventDelegate(Listener listener)
    {
        this.listener = listener;
    }

    /// <summary>Replaces the list's delegates with one for the callback, and returns it.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        EventDelegate eventDelegate = new EventDelegate(callback);
        list.Clear();
        list.Add(eventDelegate);
        return eventDelegate;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate eventDelegate in list.ToArray())
        {
            if (eventDelegate.oneShot)
                list.Remove(eventDelegate);
            eventDelegate.listener.Invoke(null);
        }
    }

    public object CloneFor(Dictionary<object, object> map)
    {
        Listener copy = (Listener)listener.CloneFor(map);
        return copy == null ? null : new EventDelegate(copy) { oneShot = oneShot };
    }
}

public class UIToggle : MonoBehaviour
{
    /// <summary>The toggle whose onChange delegates are running.</summary>
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool state = true;

    public bool value
    {
        get { return state; }
        set
        {
            if (state == value)
                return;
            state = value;
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

public static class NGUITools
{
    /// <summary>A whole number from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        return UnityEngine.Random.Range(min, max + 1);
    }
}
