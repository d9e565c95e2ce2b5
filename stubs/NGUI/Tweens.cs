// Replacement for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha),
// written from the game's calls, not NGUI's code: after its delay a tween moves its factor from 0
// to 1 (or back) over its duration, shaped by its method, and applies the value each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseOut }

    public enum Style { Once, Loop, PingPong }

    public float delay;
    public float duration = 1f;
    public Method method = Method.Linear;
    public Style style = Style.Once;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public float factor;
    float direction = 1f;
    [NonSerialized] bool counting;
    [NonSerialized] double startAt;

    public void PlayForward()
    {
        Play(1f);
    }

    public void PlayReverse()
    {
        Play(-1f);
    }

    public void ResetAndPlayForward()
    {
        factor = 0f;
        Apply(0f);
        Play(1f);
    }

    void Play(float newDirection)
    {
        direction = newDirection;
        counting = false;
        enabled = true;
    }

    void Update()
    {
        if (!counting)
        {
            counting = true;
            startAt = Host.now + delay;
        }
        if (Host.now < startAt)
            return;
        bool finished = false;
        factor += direction * (duration > 0f ? Time.deltaTime / duration : 1f);
        if (factor >= 1f || factor <= 0f)
        {
            if (style == Style.Once)
            {
                factor = factor >= 1f ? 1f : 0f;
                finished = true;
            }
            else if (style == Style.Loop)
                factor -= direction;
            else
            {
                factor = factor >= 1f ? 2f - factor : -factor;
                direction = -direction;
            }
        }
        Apply(method == Method.EaseOut ? (float)Math.Sin(factor * Math.PI / 2) : factor);
        if (finished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void Apply(float value);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float value)
    {
        transform.localPosition = from + (to - from) * value;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Apply(float value)
    {
        transform.localScale = from + (to - from) * value;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float value)
    {
        transform.localEulerAngles = from + (to - from) * value;
    }
}

/// <summary>Fades the colour of the object's Image, Text or RawImage.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void Apply(float value)
    {
        Graphic graphic = GetComponent<Graphic>();
        Color color = graphic.color;
        color.a = from + (to - from) * value;
        graphic.color = color;
    }

    /// <summary>Gets or adds the tween on go and plays it forward from the current alpha.</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = go.GetComponent<Graphic>().color.a;
        tween.to = alpha;
        tween.duration = duration;
        tween.ResetAndPlayForward();
        return tween;
    }
}
