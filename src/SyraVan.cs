/*
 * Turns UI input events on a button into a message: when the event chosen by trigger fires, it
 * sends a message named after the button's object to a target, so a button named Back calls Back
 * on its panel's scripts. SyraVanLinkManager sends to the LinkManager instead.
 */
using UnityEngine;

/// <summary>
/// Attach Auto Buttons, this is the basic version used for when you do not want to call methods outside the current gameobject
/// </summary>
public class SyraVan : MonoBehaviour
{
    public GameObject target;
    public Trigger trigger;

    private bool mStarted = false;

    void Start() { mStarted = true; }

    void OnEnable()
    {
        // Only after Start, so re-enabling a button under the cursor raises its hover event again.
        if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
    }

    void OnHover(bool isOver)
    {
        if (enabled)
        {
            if (isOver && trigger == Trigger.OnMouseOver ||
                !isOver && trigger == Trigger.OnMouseOut)
            {
                Send();
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (isPressed && trigger == Trigger.OnPress ||
                !isPressed && trigger == Trigger.OnRelease)
            {
                Send();
            }
        }
    }

    void OnSelect(bool isSelected)
    {
        if (enabled)
        {
            // Deselection always counts as hover-out; selection counts as hover-over only with the
            // controller scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
                OnHover(isSelected);
        }
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            Send();
        }
    }

    void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick)
        {
            Send();
        }
    }

    protected virtual void Send()
    {
        if (target == null)
        {
            // Without a set target, the UIPanel given by Searcher.FindUp for this transform is
            // used and kept.
            target = Searcher.FindUp<UIPanel>(transform).gameObject;
        }

        // RequireReceiver makes Unity log an error when no script on the target has a method with
        // this name.
        target.SendMessage(name, gameObject, SendMessageOptions.RequireReceiver);
    }

    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick
    }
}
//Attach Auto Buttons, this version is used so that you can use an object call.
public class SyraVanLinkManager : SyraVan
{
    /// <summary>
    /// Static, so all instances share one LinkManager lookup.
    /// </summary>
    private static GameObject _linkManager;
    protected override void Send()
    {
        if (_linkManager == null)
        {
            _linkManager = FindObjectOfType<LinkManager>().gameObject;
        }
        _linkManager.SendMessage(name, gameObject, SendMessageOptions.RequireReceiver);
    }
}
