using UnityEngine;
using System.Collections;

public class P_ScoreScreen : GuiALRORIO<P_ScoreScreen>
{
	/* This is the label that will display the score on this screen, NOT on the hud */
	[Tooltip("This is the label that will display the score on this screen, NOT on the hud")]
	public UILabel scoreLabel;
	
	/* This is for the grade the player will achieve, NOTE this label will be found in this object */
	[Tooltip("This is for the grade the player will achieve, NOTE this label will be found in this object")]
	public UILabel gradeText;
	
	/* This is the sound that will be played when you complete a level, imagine a cheer */
	[Tooltip("This is the sound that will be played when you complete a level, imagine a cheer")]
	public AudioClip scoreSound;
	
	/* This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels */
	[Tooltip("This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels")]
	[SerializeField] private UISprite star1, star2;
	
	/* This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels */
	[Tooltip("This is the stars that will be on the game Object MainMenu->Camera->P_ScoreScreen, DO NOT add the stars from Levels")]
	[SerializeField] private UISprite star3;



	/**
	 * This will start the co-routine to show the final score
	 */
	public void UpdateGUI()
	{
		// The label is looked up first: with a round score of 0.5 or less the coroutine sets it
		// before its first yield.
		if(scoreLabel == null)
			scoreLabel = GameObject.Find("MainMenu/Camera/P_ScoreScreen/Centre/Text/ScoreTitle/Score").GetComponent<UILabel>();
		StartCoroutine(CR_ShowFinalScore());
	}



	/**
	 * This is a co-routine that will show the completed levels score
	 * 
	 * @return IEnumerator A type of co-routine that is returned
	 */
	IEnumerator CR_ShowFinalScore()
	{
		// Counting starts from the round score in the score system. If it is 0.5 or less, the loop
		// is skipped and the final text is set at once.
		float amount = ReferenceManager.I.scoreSystem.roundScore;
		float current = 0;

		/* This counts the score label up towards the final score */
		while(amount > 0.5f)
		{
			yield return new WaitForEndOfFrame();
			
			// Each frame moves 2% of what remains into current. For a score of 1000, the first
			// frame adds 20 (remaining 980) and the second adds 19.6. The step shrinks as it nears
			// the end.
			float add = amount*0.02f;
			current += add;
			amount -= add;

			// The "000" format pads to at least three digits, so 7 shows as "007", while 1234
			// shows in full.
			string postGameLabelNewText = current.ToString("000");
			// The label is set only when the text changes, which avoids setting the same string
			// every frame.
			if(postGameLabelNewText != scoreLabel.text) 
				scoreLabel.text = postGameLabelNewText;
		}
		// The loop stops with up to 0.5 left uncounted, so the exact round score is written at the
		// end.
		scoreLabel.text = ReferenceManager.I.scoreSystem.roundScore.ToString("000"); 
	}



	/**
	 * This will just continue the Gui promotion (as in take me back to what I was doing)
	 */
	public void Continue()
	{
		if(P_Difficulty.I.SelectedDifficulty == P_Difficulty.Difficulty.Practise) 
		{
			GuiManager.I.FadeOutAll();
			GuiManager.I.FadeInAShitTone(P_Levels.PT);
		}
		else 
		{
			GuiManager.I.FadeOutAll();
			GuiManager.I.FadeInAShitTone(P_Levels.PT);
		}
	}



	/**
	 * This will post a Facebook message using the facebook manager
	 */
	public void Facebook()
	{
		GameFacebookManager.I.Post();
	}



	/**
	 * This will post a Twitter message using the Twitter manager
	 */
	public void Twitter()
	{
		GameTwitterManager.I.Post();
	}
}
