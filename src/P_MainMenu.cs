using UnityEngine;

public class P_MainMenu : GuiALRORIO<P_MainMenu>
{
    public void StartGame()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Levels.PT);
        // The main menu is pushed so Back from the level list returns to it.
        ALRORIOSingleton<GuiManager>.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void HowToPlay()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        // Nothing is pushed here, so GoBack goes to whatever was pushed earlier.
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Tutorial.PT);
    }

    public void Options()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Options.PT);
        ALRORIOSingleton<GuiManager>.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void Credits()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_Credits.PT);
        ALRORIOSingleton<GuiManager>.I.PanelsToGoBackToLater(P_MainMenu.PT);
    }

    public void Facebook()
    {
        ALRORIOSingleton<GameFacebookManager>.I.Post();
    }

    public void Twitter()
    {
        ALRORIOSingleton<GameTwitterManager>.I.Post();
    }

    public void Back()
    {
        ALRORIOSingleton<GuiManager>.I.GoBack();
    }

}
