/*
 * Main menu buttons: each hides all panels and shows its target panel.
 */
using UnityEngine;

public class P_MainMenu : GuiALRORIO<P_MainMenu>
{
    public void StartGame()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Levels.PT);
        // Records the main menu so that panel's Back, through GoBack, brings it back.
        GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void HowToPlay()
    {
        GuiManager.I.FadeOutAll();
        // The main menu is not recorded here, so GoBack from the tutorial does not return to it.
        GuiManager.I.FadeInAShitTone(P_Tutorial.PT);
    }

    public void Options()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Options.PT);
        GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void Credits()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Credits.PT);
        GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void Facebook()
    {
        GameFacebookManager.I.Post();
    }

    public void Twitter()
    {
        GameTwitterManager.I.Post();
    }

    public void Back()
    {
        GuiManager.I.GoBack();
    }

}
