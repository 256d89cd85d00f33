using UnityEngine;

public class GameStart : MonoBehaviour
{
    public void Start()
    {
        //when the game starts set the level to false so we dont have steering wheel in the menu
        P_HUD.I.steeringWheel.enabled = false;

        GuiManager.I.FadeInAShitTone(P_MainMenu.PT);
        // Showing the menu pushes a screen onto the stack, so going back once leaves the menu
        // shown with nothing to go back to.
        GuiManager.I.GoBack(); //got to pop the stack

        //make sure the player is disabled
        GameManager.I.DisablePlayer();

    }
}
