using UnityEngine;

public class P_YouLostScreen : GuiALRORIO<P_YouLostScreen> {
	
	
	void Levels() {
		GuiManager.I.FadeOutAll();
		// Goes back to the level list without reloading the level.
		GuiManager.I.FadeInAShitTone(P_Levels.PT);
	}

	void Restart() {
		//need to reload the level
		P_Levels.I.LoadSelectedLevel();
	}
	
}
