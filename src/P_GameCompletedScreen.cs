using UnityEngine;

public class P_GameCompletedScreen : GuiALRORIO<P_GameCompletedScreen>
{
    public void MainMenu()
    {
        ALRORIOSingleton<GuiManager>.I.FadeOutAll();
        ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(P_MainMenu.PT);
    }


}
