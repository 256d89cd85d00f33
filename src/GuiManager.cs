/*
 * Keeps a stack of panel groups for back navigation and offers shortcuts to fade panels in or out.
 * Menu screens push the panels to return to; GoBack fades every PanelTween in the scene out, then
 * fades the most recent group back in and pops it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuiManager : ALRORIOSingleton<GuiManager>
{
    /// <summary>
    /// Used as a stack: the last entry is the group GoBack restores.
    /// </summary>
    public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();

    //go back to the last window
    public void GoBack()
    {
        // With nothing recorded, GoBack leaves every panel as it is.
        if (LastWindows.Count <= 0)
            return;

        //Hide all windows
        var pt = FindObjectsOfType(typeof(PanelTween));
        foreach (PanelTween t in pt)
        {
            t.FadePanelOut();
        }
        //Show last windows
        foreach (PanelTween t in LastWindows[LastWindows.Count - 1])
            t.FadePanelIn();
        LastWindows.RemoveAt(LastWindows.Count - 1);
    }
    //simply shortcut
    public void PanelsToGoBackToLater(params PanelTween[] panelTween)
    {
        LastWindows.Add(panelTween.ToList());
    }

    public void FadeInAShitTone(params PanelTween[] panels)
    {
        foreach (PanelTween panelTween in panels)
        {
            panelTween.FadePanelIn();
        }
    }

    public void FadeOutAShitTone(params PanelTween[] panels)
    {
        foreach (PanelTween panelTween in panels)
        {
            panelTween.FadePanelOut();
        }
    }

    public void FadeOutAll()
    {
        foreach (var p in FindObjectsOfType(typeof (PanelTween)).Cast<PanelTween>())
        {
            p.FadePanelOut();
        }
    }
}
