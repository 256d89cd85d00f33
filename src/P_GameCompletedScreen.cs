/*
 * Game completed screen whose MainMenu hides every panel and shows the main menu.
 */
using UnityEngine;

public class P_GameCompletedScreen : GuiALRORIO<P_GameCompletedScreen>
{
    public void MainMenu()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_MainMenu.PT);
    }


}
