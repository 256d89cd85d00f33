/*
 * Fades an NGUI panel's alpha with a TweenAlpha. Only one tween runs at a time, because every fade
 * or snap first disables the previous tween. The panel component is switched off whenever alpha
 * sits at 0, so fully hidden panels are not drawn. The object survives scene loads, and the panel
 * reference is fetched again after each load.
 */
using UnityEngine;

/// <summary>
/// Tweens the alpha property of the GUI panels
/// </summary>
public class PanelTween : ALRORIO
{
    /// <summary>
    /// Default fade duration in seconds passed to UITweener.Begin.
    /// </summary>
    private const float TRANSITION_SPEED = 0.3f;

    private UIPanel _panel;
    private TweenAlpha _ta;    
    
    public bool IsVisible
    {
        get{
            // Any alpha above 0 counts, so a panel mid-fade is visible.
            return _panel.alpha > 0f;
        }
    }
    
    float Alpha
    {
        get{
            return _panel.alpha;
        }
        set{
            _panel.alpha = value;
        }
    }
    
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);        
        _panel = GetComponent<UIPanel>();
       
                // Every panel starts hidden and disabled.
                SetAlpha(0);
    }
    
    void CheckEnablePanel()
    {
        _panel.enabled = (Alpha > 0);
    }
    
    // Called when we switch scenes, get the required components again
    void OnLevelWasLoaded()
    {
        _panel = GetComponent<UIPanel>();

        Debug.Log(name);
    }

    public void SetAlpha(float alpha) {
    StopIfRunning();
    _panel.alpha = alpha;
      
    CheckEnablePanel();
  }
    
    public void FadePanelToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = targetAlpha;
        // The panel is drawn while it fades, and checked again when the fade ends.
        _panel.enabled = true;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel); 
    }
    
    public void FadePanelIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 1f;
        _panel.enabled = true;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel); 
    }
    
    public void FadePanelOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0f;
        // The panel is not enabled here: an already visible panel is enabled, and one at alpha 0
        // has nothing to show.
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel); 
    }

    public void FadePanelOutIn() {
        // Snaps to 0 first, so the fade always runs the full 0 to 1 over 0.3 seconds.
        SetAlpha(0);
        FadePanelIn(TRANSITION_SPEED);
    }
    
    private void StopIfRunning()
    {
        if (_ta != null) _ta.enabled = false;
    }
    
    public static void FadeManyIn(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts) pt.FadePanelIn();
    }
    
    public static void FadeManyOut(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts) pt.FadePanelOut();
    }
}
