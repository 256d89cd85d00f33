using UnityEngine;

public class P_Speakers : MonoBehaviour {
	[Tooltip("This is the speaker icon that will be on the game all the way through so that players can disable music whenever they want")]
	public UISprite speakerIcon;

	/// <summary>
	/// Starts true to match the full volume the game starts at, so the first press mutes.
	/// </summary>
	private bool speakerToggle = true;
	
	public void ToggleSpeaker() {
		
		//flip the toggle 

		speakerToggle = !speakerToggle;
		
		//if speaker toggle is true turn the music on 

		if(speakerToggle) {
			//then the music should be turned on 
			AudioListener.volume = 1;
			speakerIcon.spriteName = "SoundOnclick";
		}
		
		//the toggle is false 
		else {
			//the music should be turned off 
			AudioListener.volume = 0;
			speakerIcon.spriteName = "SoundOffclick";
		}
	}
}
