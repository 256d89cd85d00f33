using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameManager : ALRORIOSingleton<GameManager> {



    //NGUI
    public const int LM_NGUI = 256;
    //Level Objects

    public const int LM_MAP_FLOOR = 512;
    public const int LM_PLAYER = 1024;
    public const int LM_VEHICLE = 2048;
    public const int LM_MAP_OBSTACLE = 4096;
    public const int LM_POWER_UP = 8192;
    public const int LM_TARGET_SPOT = 16384;
    public const int LM_PLAYER_BODY = 32768;

    /// <summary>
    /// These fields are never used inside this class.
    /// </summary>
    BC _bcRoundStart, _bcEndRoundCheck;

    // Use this for initialization
    void Start()
    {
        // Runs at start so the first interstitial waits three seconds after the banner.
        StartCoroutine(showInterstitialDelayed());

    }

    IEnumerator showInterstitialDelayed()
    {
        AdManager.I.ShowBanner();
        yield return new WaitForSeconds(3);
        AdManager.I.DisplayInterstitial();


    }



    //when the player has successfytlly parked
    public void OnPark() {


        // Ads are requested first, before the score is worked out and the screens change.
        AdManager.I.ShowBanner();
        AdManager.I.DisplayInterstitial();

		// The score has to be worked out before the level is marked complete and the score screen
		// shows it.
		ReferenceManager.I.scoreSystem.ScoreWorkOutNew();

        //player has won the level
        DisablePlayer();

        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_ScoreScreen.PT);
        // After the score screen, so that on the last level the game-completed screen shows over it.
        P_Levels.I.OnLevelComplete();

		//set the parking checker to false .Cause we dont want it continuing to tell us we have parked.
		ParkingChecker.I.enabled = false;

		//this means game is going to be over now cause they have obviousl parked
		ReferenceManager.I.player.inGame = false;

		//need to reset the players position
		P_Levels.I.ResetPlayer();

        P_HUD.I.steeringWheel.enabled = false;
        
		GameObject obj = VehicleSelection.I.SelectedVehicle;
		GameObject audioObject = obj.transform.Find("Audio").gameObject;
		// Assumes every vehicle has a child named "Audio"; if one does not, Find returns null and
		// this throws.
		audioObject.SetActive(false);
    }

    public void OnFail()
    {
		AdManager.I.ShowBanner();
		AdManager.I.DisplayInterstitial();
        DisablePlayer();

        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_YouLostScreen.PT);

        ReferenceManager.I.player.inGame = false;
        // Only the fail path turns on the fire effect.
        ReferenceManager.I.playerHealth.fire.SetActive(true);
        P_HUD.I.steeringWheel.enabled = false;


        GameObject obj = VehicleSelection.I.SelectedVehicle;
        GameObject audioObject = obj.transform.Find("Audio").gameObject;
        audioObject.SetActive(false);
    }


    /// <summary>
    /// Must be run with StartCoroutine; controls are locked for one second while the pickup graphic
    /// shows.
    /// </summary>
    public IEnumerator OnPickup()
    {

        DisablePlayer();


        P_HUD.I.pickup.SetActive(true);
        yield return new WaitForSeconds(1);

        P_HUD.I.pickup.SetActive(false);
        EnablePlayer();

    }

    /// <summary>
    /// Returns the bit positions set in a mask, e.g. 1536 gives [9, 10]; for a negative number bit
    /// 31 is included.
    /// </summary>
    public List<int> FromInt(int num)
    {
        List<int> lst = new List<int>();
            
        for (int i = 0; i < 32; i++)
        {
            if ((num >> i & 1) == 1)
            {
                lst.Add(i);
            }
        }
        return lst;
    }

    public void GetGameReady()
    {
        DisablePlayer();
    }

    public void DisablePlayer()
    {
        // If the car control is missing, the error is logged but StopCar below still throws.
        if(ReferenceManager.I.carControl)
        {
            ReferenceManager.I.carControl.readUserInput = false;
        }
        else
        {
            Debug.LogError("We dont have the car control script to be able to turn it off");
        }

        MinuteCounter.I.enabled = false;
        ReferenceManager.I.carControl.StopCar();

    }

    public void EnablePlayer()
    {
        ReferenceManager.I.carControl.readUserInput = true;

        MinuteCounter.I.enabled = true;

        //need to reset all the cars movements
        ReferenceManager.I.carControl.motorInput = 0;
        ReferenceManager.I.carControl.brakeInput = 0;
        ReferenceManager.I.carControl.gearInput = 0;

    }

}
