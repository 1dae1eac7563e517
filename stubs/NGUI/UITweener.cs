// Stand-in for the UI toolkit's UITweener: moves a value from `from` (factor 0) to `to` (factor 1)
// over `duration` seconds as frames pass, after `delay`. The component's enabled flag is "tweening":
// enabling it plays on in the current direction, and a Once play disables it at its end and then
// runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    /// <summary>
    /// Run once at the end of each Once play (never for PingPong).
    /// </summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    /// <summary>
    /// 0 = from, 1 = to.
    /// </summary>
    float factor = 0f;
    /// <summary>
    /// +1 forward, -1 reverse.
    /// </summary>
    float direction = 1f;
    bool started = false;
    float delayleft = 0f;

    /// <summary>
    /// Factor gained per second: 1 / duration (a duration of 0 ends on the next step).
    /// </summary>
    float amountPerSecond
    {
        get { return duration > 0f ? 1f / duration : 1000f; }
    }

    void Update()
    {
        Step(Time.deltaTime);
    }

    void Step(float delta)
    {
        if (!started)
        {
            started = true;
            delayleft = delay;
        }
        if (delayleft > 0f)
        {
            delayleft -= delta;
            return;
        }

        factor += amountPerSecond * direction * delta;

        if (style == Style.PingPong)
        {
            // Bounces at either end and plays on the other way.
            if (factor > 1f)
            {
                factor = 1f - (factor - 1f);
                direction = -direction;
            }
            else if (factor < 0f)
            {
                factor = -factor;
                direction = -direction;
            }
            factor = System.Math.Min(1f, System.Math.Max(0f, factor));
        }

        if (style == Style.Once && (direction > 0f ? factor >= 1f : factor <= 0f))
        {
            factor = System.Math.Min(1f, System.Math.Max(0f, factor));
            OnUpdate(factor);
            // Disabled first, so a callback may play the tween again (EffectCloud does).
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            OnUpdate(factor);
        }
    }

    /// <summary>
    /// Plays forward (the old no-argument form).
    /// </summary>
    public void Play()
    {
        Play(true);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// Sets the direction, enables the tweener and takes the first step at once (so a duration of
    /// 0 finishes inside this call).
    /// </summary>
    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        if (!enabled)
        {
            enabled = true;
            started = false;
        }
        Step(Time.deltaTime);
    }

    /// <summary>
    /// Puts the value back at the start of the current direction (from when forward, to when
    /// reversed); the delay counts again.
    /// </summary>
    public void ResetToBeginning()
    {
        started = false;
        factor = direction < 0f ? 1f : 0f;
        OnUpdate(factor);
    }

    /// <summary>
    /// onFinished holds only this callback afterwards.
    /// </summary>
    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    /// <summary>
    /// Applies the value for the factor (0..1) to the target.
    /// </summary>
    protected abstract void OnUpdate(float factor);
}
