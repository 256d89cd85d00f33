// Stand-in for the NGUI interface library: panels, labels, sprites, textures, sliders, image buttons,
// tweens and event delegates, with the members the game calls. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float _alpha = 1f;

    public float alpha { get { return _alpha; } set { _alpha = Mathf.Clamp01(value); } }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UIImageButton : MonoBehaviour
{
    /// <summary>A disabled button takes no clicks.</summary>
    public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float _value = 1f;

    /// <summary>Kept between 0 and 1 and snapped to the steps; a new value runs onChange.</summary>
    public float value
    {
        get { return _value; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1) v = Mathf.RoundToInt(v * (numberOfSteps - 1)) / (float)(numberOfSteps - 1);
            if (v == _value) return;
            _value = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback callback) { _callback = callback; }

    /// <summary>Leaves the list holding just that callback.</summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray()) d._callback();
    }
}

/// <summary>Advances on unscaled time, so menus still fade while the game is paused.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float _factor;

    /// <summary>Takes the tweener of that type on go, adding it if missing, and restarts it.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = NGUITools.AddMissingComponent<T>(go);
        tween.duration = duration;
        tween._factor = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        _factor = duration > 0f ? Mathf.Clamp01(_factor + Time.unscaledDeltaTime / duration) : 1f;
        OnUpdate(_factor);
        if (_factor < 1f) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    protected virtual void OnUpdate(float factor) { }
}

public class TweenAlpha : UITweener
{
    public float from, to;

    protected override void OnUpdate(float factor)
    {
        GetComponent<UIPanel>().alpha = Mathf.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener { }

public static class NGUITools
{
    public static T AddMissingComponent<T>(GameObject go) where T : Component, new()
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }
}

public static class UICamera
{
    public enum ControlScheme
    {
        Mouse,
        Touch,
        Controller
    }

    public static ControlScheme currentScheme = ControlScheme.Mouse;

    /// <summary>There is no pointer here, so no object is ever hovered over.</summary>
    public static bool IsHighlighted(GameObject go) { return false; }
}
