using UnityEngine;

public class P_Tutorial : GuiALRORIO<P_Tutorial> {

	private void Continue() {
		//go back to the main menu

		GuiManager.I.FadeOutAll();
		// Fades every panel out before fading the main menu in.
		GuiManager.I.FadeInAShitTone(P_MainMenu.PT);
	}

}
