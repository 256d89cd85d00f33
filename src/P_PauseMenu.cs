/*
 * Pause-menu buttons: Continue resumes through the player, and MainMenu swaps to the main-menu
 * panel, stops the car and clears the paused flag.
 */
using UnityEngine;

public class P_PauseMenu : GuiALRORIO<P_PauseMenu>
{
    public void Continue()
    {
        ReferenceManager.I.player.UnPauseGame();
    }

    public void MainMenu()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_MainMenu.PT);

        GameManager.I.DisablePlayer();

        GameManager.I.GetGameReady();
        ReferenceManager.I.player.paused = false;
    }


}
