using UnityEngine;

public class GuiALRORIO<T> : ALRORIOSingleton<T> where T : GuiALRORIO<T>
{
    /// <summary>
    /// you can refrence the guis panel tween this way GuiALRORIO<GUIExample>.PT now each gui will have their panel tweens cached, PT will always refrence the guis panel tween!
    /// </summary>
    public static PanelTween PT { get; private set; }

    protected override void Awake()
    {
        base.Awake();

        // PT is static per closed generic type, so each GUI subclass caches its own panel tween.
        PT = GetComponent<PanelTween>();

        if (PT == null)
        {
            var uiPanel = GetComponent<UIPanel>();
            if (uiPanel == null)
            {
                Debug.LogError(name + " does not have a UIPanel!");
            }
            PT = uiPanel.gameObject.AddComponent<PanelTween>();

        }

        // Every GUI panel starts fully transparent until something fades it in.
        PT.SetAlpha(0);
    }

}
