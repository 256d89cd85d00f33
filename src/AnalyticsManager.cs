/*
 * Turns game and menu events into screen-name hits on a Google Analytics tracker. Each public
 * handler records a label for the screen the player is now on and sends an event string through
 * one of the private NewEvent overloads. All overloads skip sending when disable is set or no
 * tracker is assigned, and the typed ones join label and value with one space. currentMenu is read
 * only when the application quits, so the last screen recorded before exit is what gets sent then.
 */
using UnityEngine;

public class AnalyticsManager : ALRORIOSingleton<AnalyticsManager>
{
    public bool disable;
    public GoogleAnalyticsV3 googleAnalytics;
    //this is what the player was looking at before they did something 
    private string currentMenu;

    /// <summary>
    /// The tracker check uses Unity's object truth test, so an unassigned or destroyed tracker
    /// component counts as absent.
    /// </summary>
    void NewEvent(string s)
    {
        if (!disable
            && googleAnalytics)
        {
            googleAnalytics.LogScreen(s);
        }
    }

    /// <summary>
    /// For example, ("Level Completed", 3) is sent as "Level Completed 3".
    /// </summary>
    void NewEvent(string s, int n)
    {
        if (!disable
            && googleAnalytics)
        {
            googleAnalytics.LogScreen(s + " " + n);
        }
    }

    void NewEvent(string s, float n)
    {
        if (!disable
            && googleAnalytics)
        {
            googleAnalytics.LogScreen(s + " " + n);
        }
    }

    void NewEvent(string s, string n)
    {
        if (!disable
            && googleAnalytics)
        {
            googleAnalytics.LogScreen(s + " " + n);
        }
    }

	
    public void Init()
    {
        NewEvent("Init");
    }

    public void OnLevelCompleted()
    {
        currentMenu = "Level Completed";

        NewEvent("Level Completed", P_Levels.I.CurrentLevelGui.LevelNum);

        //need to make sure that there are no / character these will crash our programme 
       	NewEvent("Time To Complete Level ||" + P_Levels.I.CurrentLevelGui.LevelNum, MinuteCounter.I.timer);

        // No space is put between the label and the level number here, so level 3 with a total
        // score of 120 is sent as "Level Score3 120".
        NewEvent("Level Score" + P_Levels.I.CurrentLevelGui.LevelNum, ReferenceManager.I.scoreSystem.totalScore);
    }

    public void OnLevelFailed()
    {
        currentMenu = "Level Failed";

        NewEvent("Level Failed", P_Levels.I.CurrentLevelGui.LevelNum);
    }

    public void OnCrashed()
    {
        currentMenu = "Crashed";
        // The crash spot goes out as the Vector3's string form, its coordinates in parentheses.
        NewEvent("Crashed and burned", ReferenceManager.I.player.transform.position.ToString());
    }

    //need to just set the current menu to the hud and then close everything and become part of the gameplay 
    public void OnRestart()
    {
        currentMenu = "Hud"; 

        NewEvent("Restarted the game", 1);
    }

    public void OnViewHighscores()
    {
        currentMenu = "View Highscores";
        NewEvent("Player viewed the highscores", 1);
    }

    public void OnSubmittedScores()
    {
        currentMenu = "Highscores after playing and completing";
        NewEvent("Submitted Scores", 1);
    }

    public void OnDidNotSubmitScores()
    {
        currentMenu = "Highscores after playing and completing";
        NewEvent("Did not submit scores", 1);
    }

    public void OnMoreGamesPressed()
    {
        // currentMenu is left unchanged, so a quit right after this still reports the screen
        // recorded before.
        NewEvent("More game pressed");
    }

    public void OnLogoPressed()
    {
        NewEvent("Logo pressed");
    }

    public void OnVehicleSelectionPressed()
    {
        currentMenu = "Vehicle Selection";
        NewEvent("Vehicle Selection Pressed");
    }

    public void OnCreditsPressed()
    {
        currentMenu = "Credits";
        NewEvent("Credits Pressed");
    }

    public void OnOptionsPressed()
    {
        currentMenu = "Options";
        NewEvent("Options Pressed");
    }


    public void OnHowToPlayPressed()
    {
        currentMenu = "How To play";
        NewEvent("How to play was pressed");
    }

    public void OnApplicationQuit()
    {
        // If nothing set currentMenu before quitting, it is still null when it is passed here.
        NewEvent(currentMenu);
    }

    public void OnMainMenu()
    {
        currentMenu = "Main Menu";
        NewEvent("Main Menu");
    }

    public void OnYouFailedScreen()
    {
        currentMenu = "You lost screen";
        NewEvent("You lost screen");

    }

    public void OnLevelSelectionMenu()
    {
        currentMenu = "Level Selection";
        NewEvent("Level Selection Menu");
    }

    public void OnLoadingScreen()
    {
        currentMenu = "Loading screen";
        NewEvent("Loading screen");
    }

    public void RatedApp()
    {
        currentMenu = "Rate App Screen";
        NewEvent("Rate App || Clicked Yes", 1);
    }

    public void DidNotRateApp()
    {
        currentMenu = "Rate App Screen";
        NewEvent("Rate App || Clicked No", 1);
    }

    public void Difficulty(P_Difficulty.Difficulty selectedDifficulty)
    {
        // The enum value is sent by its member name through ToString.
        NewEvent("Selected Difficluty || " + selectedDifficulty.ToString());
    }
}
