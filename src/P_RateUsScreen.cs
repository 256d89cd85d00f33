using UnityEngine;

public class P_RateUsScreen : GuiALRORIO<P_RateUsScreen> {
	[Tooltip("If 0 we have not rated before if 1 we have rated")]
	[HideInInspector]
	public int hasBeenRated;
	
	/// <summary>
	/// A stored value of 1 means the game was rated before; with no key saved, the field keeps its
	/// default of 0.
	/// </summary>
	void Start() {
		//use the rated before static to get the string "RatedBefore" value to be equal to 1 if the game is rated 
		if (PlayerPrefs.HasKey("RatedBefore")) {
			//the game has been rated before so grab the value of the has been rated variable
			hasBeenRated = PlayerPrefs.GetInt("RatedBefore");	
		}
		

	}
	
	void Yes() {
		//this means that we have rated the game 
		hasBeenRated = 1;
	
		//reset the playerprefs 
		PlayerPrefs.SetInt("RatedBefore", hasBeenRated);
		
		//send them to our url 
		Application.OpenURL(LinkManager.I.RateURLandroid);
		
		//after this go to the next screen 
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(P_HUD.PT);
		
		// Car input is turned back on only once the HUD is requested, so the car does not respond
		// while this screen is up.
		ReferenceManager.I.carControl.readUserInput = true;
	}
	
	void No() {
		//close this screen and go to the next screen 
		GuiManager.I.FadeOutAll();
		// Declining leads to the same HUD screen as rating does, but nothing is saved, so the
		// screen can show again.
		GuiManager.I.FadeInAShitTone(P_HUD.PT);
		
		ReferenceManager.I.carControl.readUserInput = true;
	}
	
}
