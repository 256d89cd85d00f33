/*
 * Escape toggles the exit panel; Exit quits the application.
 */
using UnityEngine;

public class P_ExitScreen : GuiALRORIO<P_ExitScreen>
{
    /// <summary>
    /// True while the exit panel is shown; Back clears it so the next Escape shows the panel again.
    /// </summary>
    private bool exit = false;

    void Exit()
    {
        Application.Quit();
    }

    void Back()
    {
        exit = false;
        GuiManager.I.FadeOutAShitTone(PT);
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!exit)
            {
                exit = true;
                GuiManager.I.FadeInAShitTone(PT);
            }
            else
            {
                exit = false;
                GuiManager.I.FadeOutAShitTone(PT);
            }
        }

    }
}
