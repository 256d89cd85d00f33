/*
 * Runs the level list and level flow: it builds the table of LevelGui buttons on Start, tracks the
 * current and the highest unlocked level (saved in PlayerPrefs), loads a chosen level and resets
 * the player, vehicle, camera and HUD for it, and advances or loops on completion. LevelGui and
 * P_Difficulty set CurrentLevelCnt and then call LoadSelectedLevel; CurrentLevelGui supplies the
 * level's timer and parking type.
 */
using System;
using System.Linq;
using UnityEngine;

public class P_Levels : GuiALRORIO<P_Levels>
{
    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject mainCamera;

    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject vehicleSelectionCamera;

    [HideInInspector]
    [Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
    public int lastLevelPlayed = 1;
    [Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
    [SerializeField]
    private Transform _levelTableParent;
    [Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
    public Transform startingPosition;
    private const string CURRENT_LEVEL_STRING = "CurrentLevelGui";
    [Tooltip("This is the amount of levels the player has played")]
    public int levelsPlayed;

    /// <summary>
    /// One-based number of the level to load; CurrentLevelGui reads index CurrentLevelCnt - 1.
    /// </summary>
    [Tooltip("This is the amount of levels you have")]
    public int CurrentLevelCnt;
    public int MaxLevels;
    [Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
    [SerializeField]
    private ImlLevelEditorData _mapData;

    public int LevelUnlockedCnt { get; private set; }
    private LevelGui[] _levelsGui;

    void Start()
    {
        // Defaults to 1 so the first level is open when nothing is saved yet.
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; i++)
        {
            Transform childTransform = _levelTableParent.GetChild(i);
            LevelGui levelGui = childTransform.GetComponent<LevelGui>();
            levelGui.SetLevelNum();
            // Each button is stored by its level number, not its child order, so buttons named 1
            // to N fill the array.
            _levelsGui[levelGui.LevelNum - 1] = levelGui;
        }

        CurrentLevelCnt = LevelUnlockedCnt;
        // If the saved unlock count passes the last level, such as 11 with 10 buttons, the current
        // level is held at 10.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = _levelsGui.Length;
        }
    }

    public void OnLevelComplete()
    {        
        if (CurrentLevelCnt <= MaxLevels)
        {
            // The unlock count grows only when the current level is the highest unlocked one, so
            // replaying an earlier level unlocks nothing.
            if (CurrentLevelCnt >= LevelUnlockedCnt)
            {
                PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
            }            
            CurrentLevelCnt++;
            // Example with 10 levels: finishing level 10 saves 11 and moves current to 11, which
            // is past the end, so current returns to 1, the in-memory unlock count drops back to
            // 10 and the completed screen is shown.
            if (OnHighestLevel)
            {
                CurrentLevelCnt = 1; //loop game
                LevelUnlockedCnt--; //loop game
                OnGameCompleted();
                GuiManager.I.FadeOutAll();
                GuiManager.I.FadeInAShitTone(P_GameCompletedScreen.PT); //Shows the GameCompletedScreen screen
            }
        }
        UpdateAllLevelGui();
        ReferenceManager.I.playerHealth.MPlayerHealth = 100F;
    }

    public void UpdateAllLevelGui()
    {
        foreach (LevelGui levelGui in _levelsGui)
        {
            levelGui.UpdateGui();
        }
    }

    public void LoadSelectedLevel()
    {
        AdManager.I.HideBanner();
        GameObject selectedVehicle = VehicleSelection.I.SelectedVehicle;
        GameObject audioContainer = selectedVehicle.transform.Find("Audio").gameObject;
        audioContainer.SetActive(true);
        levelsPlayed++;
        // The map data is loaded for the current level number before the timer and parking type
        // are read from that level's button.
        _mapData.LoadLevel(CurrentLevelCnt);
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_HUD.PT);
        GameManager.I.GetGameReady();
        GameManager.I.EnablePlayer();
        MinuteCounter.I.timer = CurrentLevelGui.TimeToComplete;

        MinuteCounter.I.ResetAnalyticsTimer();
        ReferenceManager.I.playerHealth.ResetHealth();
        ReferenceManager.I.scoreSystem.ResetScore();
        P_HUD.I.UpdateHealthBar();
        ReferenceManager.I.player.inGame = true;
        // A paused or slowed game, such as one at time scale 0, is set back to normal speed.
        if (Math.Abs(Time.timeScale) < 1F)
        {
            Time.timeScale = 1F;
        }
        ParkingChecker.I.enabled = true;        //Turns the parking checker on
        ParkingChecker.I.CurrentParkingRequired = CurrentLevelGui.ParkingType;
        PlaceVehicleAtLevelStartingPosition();
        SetVehicleCameraTarget();
        ResetPlayer();
        EnableSelectedVehicleFromVehicleSelection();
        lastLevelPlayed = CurrentLevelCnt;  //added for Highscore        
        P_HUD.I.steeringWheel.enabled = true;

		UniRate.Instance.LogEvent (true);

    }

    void PlaceVehicleAtLevelStartingPosition()
    {
        P_VehicleSelection.I.PlaceVehicleAtStartingPosition();
    }

    private void SetVehicleCameraTarget()
    {
        CamSmoothFollow.I.target =
            VehicleSelection.I.SelectedVehicle.GetComponent<Transform>();
    }

    private void EnableSelectedVehicleFromVehicleSelection()
    {
        ReferenceManager.I.RefreshRefrences();
        P_VehicleSelection.I.EnableSelectedVehicle();
    }

    public void ResetPlayer()
    {       
        // Full brake and handbrake with zero velocity keep the car still at the start.
        ReferenceManager.I.carControl.brakeInput = 1.0f;
        ReferenceManager.I.carControl.handbrakeInput = 1.0f;
        ReferenceManager.I.player.rigidbody.velocity = Vector3.zero;
        SteeringWheel.I.ResetWheel();
        ParkingChecker.I.ResetChecker();
        Camera.main.GetComponent<CamSmoothFollow>().reset = true;
    }


    public LevelGui CurrentLevelGui
    {
        get { return _levelsGui[CurrentLevelCnt - 1]; }
    }

    public int AllStars
    {
        // Only unlocked levels add their stars.
        get { return _levelsGui.Where(l => l.IsUnlocked).Sum(l => l.Stars); }
    }

    public int AllStarsAvailable
    {
        // Three stars per level: 10 levels give 30.
        get { return _levelsGui.Length * 3; }
    }

    private void OnGameCompleted()
    {
        Debug.LogError("YOU FUCKING WON!");
    }

    private bool OnHighestLevel
    {
        // True once the current number passes the last button, such as 11 of 10.
        get { return CurrentLevelCnt > _levelsGui.Length; }
    }

    private void Back()
    {
        GuiManager.I.GoBack();
    }

    public void SelectVehicle()
    {
        GuiManager.I.FadeOutAll();
        ReferenceManager.I.playerHealth.ResetHealth();
        // Swaps to the vehicle selection camera and turns off car input, then returns the selected
        // vehicle to its Player's stored start position and rotation.
        mainCamera.SetActive(false);
        vehicleSelectionCamera.SetActive(true);
        GuiManager.I.FadeInAShitTone(P_VehicleSelection.PT);
        ReferenceManager.I.carControl.readUserInput = false;
        VehicleSelection.I.SelectedVehicle.transform.position =
            VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingPos;
        VehicleSelection.I.SelectedVehicle.transform.rotation =
            VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingRot;
    }
}
