/*
 * Plays the game through whole jobs as a player would: menus, options, levels, parking, pickup,
 * trailer, crashes, pause, sharing and links. It also calls single components directly. Most tests
 * start from GameTest's fresh scene and empty preferences, then call Start to load and fade in the
 * menu. Input goes through Do, which runs one Commands line and then a frame for each string, or
 * time moves with Engine.Run and Engine.Tick. Preferences written before Start stand for saved
 * options or progress. Results are read from panel visibility, labels, component fields,
 * PlayerPrefs and the captured log, which Count searches as literal text.
 */
using System.Threading;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

/// <summary>One test a job, each run as a player or caller would run it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Start_ShowsTheMainMenuWithThePlayerDisabledAndTheSavedOptions()
    {
        // Saved before Start, so the menu must read it at load: 0.35 shows as the label "35", a
        // percentage with no decimals, and reaches AudioListener.volume (checked to 3 decimals).
        PlayerPrefs.SetFloat("Volume", 0.35f);
        Start();
        Assert.Equal(1f, P_MainMenu.PT.GetComponent<UIPanel>().alpha);
        Assert.False(P_Levels.PT.IsVisible);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        Assert.False(P_HUD.I.steeringWheel.enabled);
        Assert.True(Find("MainMenu/Camera/P_HUD/PressedGas").activeSelf);
        Assert.Equal("35", Label("P_Options/VolumeSlider/Value"));
        Assert.Equal(0.35f, AudioListener.volume, 3);
    }

    [Fact]
    public void Ads_BannerAtStartInterstitialLaterHiddenInLevelsShownAtHudLevels()
    {
        Start();
        // The counts come from the log lines the ads code writes. Right after the fade-in there is
        // one banner and no interstitial. After 4 more seconds there is one interstitial.
        Assert.Equal(1, Count("banner shown"));
        Assert.Equal(0, Count("interstitial shown"));
        Engine.Run(4f);
        Assert.Equal(1, Count("interstitial shown"));
        PlayLevel(1);
        // Entering a level hides the banner once. Going back to the level list from the HUD shows
        // it again, so the shown count reaches 2.
        Assert.Equal(1, Count("banner hidden"));
        Do("click P_HUD/Levels");
        Assert.Equal(2, Count("banner shown"));
    }

    [Fact]
    public void MenuNavigation_LevelsHowToPlayOptionsCreditsAndBack()
    {
        Start();
        Do("click StartGame", "wait 0.5");
        Assert.True(P_Levels.PT.IsVisible);
        Assert.False(P_MainMenu.PT.IsVisible);
        Do("click P_Levels/Back", "wait 0.5");
        Assert.True(P_MainMenu.PT.IsVisible);
        // After going back to the main menu, the window history kept by GuiManager must be empty,
        // not holding the level list.
        Assert.Empty(GuiManager.I.LastWindows);
        Do("click HowToPlay", "wait 0.5");
        Assert.True(P_Tutorial.PT.IsVisible);
        Do("click P_Tutorial/Continue", "wait 0.5", "click Options", "wait 0.5");
        Assert.True(P_Options.PT.IsVisible);
        Do("click P_Options/Back", "wait 0.5", "click Credits", "wait 0.5");
        Assert.True(P_Credits.PT.IsVisible);
        Do("click P_Credits/Back", "wait 0.5");
        Assert.True(P_MainMenu.PT.IsVisible);
        Assert.False(P_Credits.PT.IsVisible);
    }

    [Fact]
    public void Options_VolumeQualityAndFullscreen()
    {
        Start();
        Do("slide VolumeSlider 0.5");
        // The slider value maps to percent: 0.5 gives "50". At 0 the label reads "Off" instead of
        // "0", and the value is also saved under "Volume".
        Assert.Equal("50", Label("P_Options/VolumeSlider/Value"));
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume", 1f));
        Do("slide VolumeSlider 0");
        Assert.Equal("Off", Label("P_Options/VolumeSlider/Value"));
        Assert.Equal(0f, AudioListener.volume);
        Do("slide QualitySlider 0.4");
        // Quality 0.4 gives level 2, while the label shows one more, "3". The raw slider value 0.4
        // is what is saved under "Quality", not the level.
        Assert.Equal("3", Label("P_Options/QualitySlider/Value"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Quality", 6f));
        bool fullScreen = Screen.fullScreen;
        Do("click ToggleFullscreen");
        // Fullscreen is compared with its starting value, not a fixed one, so the check holds
        // whichever mode Screen starts in; two clicks restore it.
        Assert.NotEqual(fullScreen, Screen.fullScreen);
        Do("click ToggleFullscreen");
        Assert.Equal(fullScreen, Screen.fullScreen);
    }

    [Fact]
    public void Speaker_MutesAndUnmutesWithItsIcon()
    {
        Start();
        Do("click ToggleSpeaker");
        Assert.Equal(0f, AudioListener.volume);
        // The speaker toggles between volume 0 and 1 and swaps the sprite between "SoundOffclick"
        // and "SoundOnclick".
        Assert.Equal("SoundOffclick", Find("MainMenu/Camera/P_MainMenu/ToggleSpeaker").GetComponent<UISprite>().spriteName);
        Do("click ToggleSpeaker");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("SoundOnclick", Find("MainMenu/Camera/P_MainMenu/ToggleSpeaker").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void LevelList_OnlyUnlockedLevelsTakeClicksAndProgressIsRestored()
    {
        Start();
        Do("click StartGame", "wait 0.5", "click 2", "wait 0.5");
        // Level 2 is still locked on a fresh save, so the click only logs "2 is disabled." and the
        // level list stays up.
        Assert.Contains("2 is disabled.", Log);
        Assert.True(P_Levels.PT.IsVisible);
        P_Levels.I.OnLevelComplete();
        // After OnLevelComplete, the scene is reset and loaded again. Level 2 then plays, so the
        // unlock outlives the reset through saved preferences.
        Engine.Reset();
        Start();
        PlayLevel(2);
        Assert.True(P_HUD.PT.IsVisible);
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
    }

    [Fact]
    public void VehicleSelection_NextSelectAndBackToLevels()
    {
        Start();
        GameObject car = Car, truck = Find("Truck");
        Do("click StartGame", "wait 0.5", "click P_Levels/SelectVehicle", "wait 0.5", "click Next", "wait 1.5");
        Assert.True(P_VehicleSelection.PT.IsVisible);
        Assert.Equal("Select", Label("P_VehicleSelection/SelectVehicle/Label"));
        // After Next and 1.5 seconds, the showroom camera has reached Showroom2. The first car's
        // Audio child stays active until another vehicle is actually selected.
        Assert.Equal(Find("Showroom2").transform.position, Find("VehicleSelectionCamera").transform.position);
        Assert.True(car.transform.Find("Audio").gameObject.activeSelf);
        Do("click P_VehicleSelection/SelectVehicle");
        Assert.Equal("Selected", Label("P_VehicleSelection/SelectVehicle/Label"));
        Assert.Same(truck, Car);
        Assert.False(car.transform.Find("Audio").gameObject.activeSelf);
        Do("click P_VehicleSelection/Levels", "wait 0.5");
        Assert.True(P_Levels.PT.IsVisible);
        // Leaving for the level list puts the newly selected truck at StartingPosition.
        Assert.Equal(Find("StartingPosition").transform.position, truck.transform.position);
    }

    [Fact]
    public void Play_DrivesFromAxesPedalsAndWheelWithTimerCameraAndPresets()
    {
        Start();
        PlayLevel(1);
        Assert.True(P_HUD.PT.IsVisible);
        Assert.Equal(Vector3.zero, Car.transform.position);
        // A Vertical axis of 1 for one second must move the car more than 1 unit along +z and
        // advance the timer past 0.9 s. One more second makes the label "00:02".
        Do("axis Vertical 1", "wait 1", "axis Vertical 0");
        Assert.True(Car.transform.position.z > 1f);
        Assert.True(MinuteCounter.I.timer > 0.9f);
        Do("wait 1");
        Assert.Equal("00:02", Label("P_HUD/Timer"));
        float speed = Car.GetComponent<Rigidbody>().velocity.magnitude;
        Do("press PressedGas", "wait 1", "release ReleaseGas");
        // Holding the on-screen gas pedal for a second must add more than 3 to the speed the car
        // had from the axis.
        Assert.True(Car.GetComponent<Rigidbody>().velocity.magnitude > speed + 3f);
        Do("drag SteeringWheel 90", "wait 1");
        float heading = Car.transform.rotation.eulerAngles.y;
        // A 90-degree wheel drag for a second turns the car right by 5 to 90 degrees. The follow
        // camera must then sit 4 to 12 units away and behind the car (positive dot product with
        // forward).
        Assert.InRange(heading, 5f, 90f);
        Transform camera = Camera.main.transform;
        Assert.InRange(Vector3.Distance(camera.position, Car.transform.position), 4f, 12f);
        Assert.True(Vector3.Dot(Car.transform.forward, Car.transform.position - camera.position) > 0f);
        Do("key C");
        // Each press of C switches the camera height, from 7 to 3 and back to 7.
        Assert.Equal(3f, CamSmoothFollow.I.height);
        Do("key C");
        Assert.Equal(7f, CamSmoothFollow.I.height);
    }

    [Fact]
    public void Park_ScoresUnlocksAndReturnsToTheLevelList()
    {
        Start();
        PlayLevel(1);
        // The sequence is forward for 2 s, coast 1.5 s, reverse 0.5 s, then stop. It ends in the
        // level 1 spot and opens the score screen with input off.
        Do("axis Vertical 1", "wait 2", "axis Vertical 0", "wait 1.5", "axis Vertical -1", "wait 0.5", "axis Vertical 0");
        Assert.True(P_ScoreScreen.PT.IsVisible);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        int score = ReferenceManager.I.scoreSystem.roundScore;
        // A quick park scores between 9000 and 9999. After 11 s the label shows the same number,
        // and CurrentLevelGui is saved as 2.
        Assert.InRange(score, 9000, 9999);
        Do("wait 11");
        Assert.Equal(score.ToString(), Label("P_ScoreScreen/Centre/Text/ScoreTitle/Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
        Do("click P_ScoreScreen/Continue", "wait 0.5");
        Assert.True(P_Levels.PT.IsVisible);
        Assert.True(Find("MainMenu/Camera/P_Levels/Table/2").GetComponent<UIImageButton>().isEnabled);
        Do("click 1");
        // Starting level 1 again from the list sets the round score back to 0.
        Assert.Equal(0, ReferenceManager.I.scoreSystem.roundScore);
        // A first park with a score at or below 0.5 still writes it.
        Engine.Reset();
        Start();
        PlayLevel(1);
        // With 1000 s on the timer the score is small. The label must then show it in the "000"
        // format, for example 7 as "007".
        MinuteCounter.I.timer = 1000f;
        PlaceCar(0f, 20f);
        Do("wait 0.5");
        Assert.Equal(ReferenceManager.I.scoreSystem.roundScore.ToString("000"), Label("P_ScoreScreen/Centre/Text/ScoreTitle/Score"));
    }

    [Fact]
    public void Pickup_ThePickupSpotFirstThenDeliveryAtTheTarget()
    {
        // Saving CurrentLevelGui as 2 before Start unlocks level 2 without playing level 1.
        PlayerPrefs.SetInt("CurrentLevelGui", 2);
        Start();
        PlayLevel(2);
        Assert.Equal(new Vector3(0f, 0f, -5f), Car.transform.position);
        GameObject cargo = Car.transform.Find("Cargo").gameObject;
        Assert.False(cargo.activeSelf);
        PlaceCar(0f, 25f);
        // Driving to the target before the pickup does not park: ParkingChecker stays enabled.
        Assert.True(ParkingChecker.I.enabled);
        PlaceCar(0f, 10f);
        Assert.True(P_HUD.I.pickup.activeSelf);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        Engine.Run(1.1f);
        Assert.False(P_HUD.I.pickup.activeSelf);
        // At the pickup spot the HUD pickup marker shows and input stops. After 1.1 s the marker
        // hides, input returns, PickupItem is gone and the Cargo child shows.
        Assert.True(ReferenceManager.I.carControl.readUserInput);
        Assert.Null(Find("PickupItem"));
        Assert.True(cargo.activeSelf);
        PlaceCar(0f, 25f);
        Assert.False(ParkingChecker.I.enabled);
        Do("wait 0.5");
        // Only after the pickup does the target end the level: the checker turns off and the score
        // screen follows within 0.5 s.
        Assert.True(P_ScoreScreen.PT.IsVisible);
    }

    [Fact]
    public void Trailer_TouchedThenHitchedAtThePickupSpotThenParked()
    {
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        Start();
        PlayLevel(3);
        HingeJoint joint = Find("Trailer").GetComponent<HingeJoint>();
        PlaceCar(0f, 15f);
        // Standing at the pickup spot without first touching the hitch leaves the trailer's joint
        // unconnected.
        Assert.Null(joint.connectedBody);
        Hitch();
        Assert.Same(Car.GetComponent<Rigidbody>(), joint.connectedBody);
        // Hitch() connects the joint to the car's Rigidbody and turns off the trailer's Limiter
        // child. Parking at z 30 then turns off ParkingChecker.
        Assert.False(Find("Trailer").transform.Find("Limiter").gameObject.activeSelf);
        PlaceCar(0f, 30f);
        Assert.False(ParkingChecker.I.enabled);
    }

    [Fact]
    public void Difficulty_ScalesStarTimesAndPracticeOnlyTellsThePlayer()
    {
        Start();
        LevelGui level = P_Levels.I.CurrentLevelGui;
        Do("click Easy");
        // The shown values scale from one base: Medium gives 60, Easy 48 (0.8 of it) and Hard 66
        // (1.1 of it). Clicking Easy twice stays at 48, and Hard after Easy gives 66, not 52.8, so
        // choices do not compound.
        Assert.Equal(48f, level.Star2Time, 3);
        Assert.True(P_HUD.PT.IsVisible);
        Do("click Easy");
        Assert.Equal(48f, level.Star2Time, 3);
        Do("click Hard");
        Assert.Equal(66f, level.Star2Time, 3);
        Do("click Medium");
        Assert.Equal(60f, level.Star2Time, 3);
        Do("click Practice");
        Assert.Equal(P_Difficulty.Difficulty.Practise, P_Difficulty.I.SelectedDifficulty);
        PlaceCar(0f, 20f);
        Do("wait 1");
        // In Practise, parking only shows this text in the timer label. The timer stays near 0,
        // the checker stays enabled and no score screen opens.
        Assert.Equal("You parked now try the real thing", Label("P_HUD/Timer"));
        Assert.True(MinuteCounter.I.timer < 0.1f);
        Assert.True(ParkingChecker.I.enabled);
        Assert.False(P_ScoreScreen.PT.IsVisible);
    }

    [Fact]
    public void Crashes_ABumpCostsTimeWaterLosesAndTheLostScreenButtonsWork()
    {
        Start();
        PlayLevel(1);
        PlaceCar(17f, 10f, 90f);
        Do("axis Vertical 1", "wait 1", "axis Vertical 0");
        Assert.True(P_HUD.I.penalty.activeSelf);
        // Driving from (17, 10) facing 90 degrees bumps something: the penalty marker shows and
        // the timer jumps past 10 s after about one second of play. The marker is gone 3 s later.
        Assert.True(MinuteCounter.I.timer > 10f);
        Do("wait 3");
        Assert.False(P_HUD.I.penalty.activeSelf);
        PlaceCar(-14f, 10f, 270f);
        Do("axis Vertical 1", "wait 1", "axis Vertical 0", "wait 0.5");
        Assert.True(P_YouLostScreen.PT.IsVisible);
        // Driving from (-14, 10) facing 270 degrees loses the level: the lost screen opens and the
        // car's Fire child turns on.
        Assert.True(Car.transform.Find("Fire").gameObject.activeSelf);
        Do("click P_YouLostScreen/Levels", "wait 0.5");
        Assert.True(P_Levels.PT.IsVisible);
        ReferenceManager.I.playerHealth.Bumping = false;
        Do("click 1", "wait 0.5");
        PlaceCar(17f, 10f, 90f);
        Do("axis Vertical 1", "wait 1", "axis Vertical 0", "wait 0.5");
        // The same drive from (17, 10) as before now ends on the lost screen.
        Assert.True(P_YouLostScreen.PT.IsVisible);
        Do("click P_YouLostScreen/Restart", "wait 0.5");
        Assert.True(P_HUD.PT.IsVisible);
        Assert.False(Car.transform.Find("Fire").gameObject.activeSelf);
        // Restart from the lost screen puts out the fire and sets health back to 100.
        Assert.Equal(100f, ReferenceManager.I.playerHealth.MPlayerHealth);
    }

    [Fact]
    public void Hud_RestartAndLevels()
    {
        Start();
        PlayLevel(1);
        Do("axis Vertical 1", "wait 1", "axis Vertical 0", "click P_HUD/Restart");
        Assert.Equal(Vector3.zero, Car.transform.position);
        // HUD Restart returns the car to the origin and the timer to near 0, even right after
        // driving.
        Assert.True(MinuteCounter.I.timer < 0.1f);
        Do("click P_HUD/Levels", "wait 0.5");
        Assert.True(P_Levels.PT.IsVisible);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        Assert.False(Car.transform.Find("Audio").gameObject.activeSelf);
        Do("click P_HUD/Restart", "wait 0.5");
        // Restart is clicked while the level list is up, and the HUD stays hidden.
        Assert.False(P_HUD.PT.IsVisible);
    }

    [Fact]
    public void Pause_StopsTimeContinuesAndGoesToTheMainMenu()
    {
        Start();
        PlayLevel(1);
        Do("click PauseGame", "wait 0.5");
        Assert.True(P_PauseMenu.PT.IsVisible);
        Assert.Equal(0f, Time.timeScale);
        float timer = MinuteCounter.I.timer;
        Do("axis Vertical 1", "wait 1", "axis Vertical 0");
        // With timeScale 0 the timer and the car do not move, even with the axis held for a
        // second.
        Assert.Equal(timer, MinuteCounter.I.timer);
        Assert.Equal(Vector3.zero, Car.transform.position);
        Do("click P_PauseMenu/Continue", "wait 0.5");
        Assert.True(P_HUD.PT.IsVisible);
        // Continue sets timeScale back to 1. The main menu from the pause menu turns input off.
        Assert.Equal(1f, Time.timeScale);
        Do("click PauseGame", "wait 0.5", "click P_PauseMenu/MainMenu", "wait 0.5");
        Assert.True(P_MainMenu.PT.IsVisible);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
    }

    [Fact]
    public void GameCompleted_AfterTheLastLevelThenLoopsToLevelOne()
    {
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        Start();
        PlayLevel(3);
        Hitch();
        PlaceCar(0f, 30f);
        Do("wait 0.5");
        Assert.True(P_GameCompletedScreen.PT.IsVisible);
        Assert.False(P_ScoreScreen.PT.IsVisible);
        // Finishing level 3, the last, opens the game-completed screen instead of the score screen
        // and sets the current level back to 1.
        Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
        Do("click P_GameCompletedScreen/MainMenu", "wait 0.5");
        Assert.True(P_MainMenu.PT.IsVisible);
    }

    [Fact]
    public void RateUs_YesSavesAndOpensTheRateUrlNoReturnsToTheHud()
    {
        Start();
        PlayLevel(1);
        // Input is turned off by hand first, so the check after each answer shows that answering
        // turns it back on.
        ReferenceManager.I.carControl.readUserInput = false;
        Do("click Yes", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("RatedBefore"));
        Assert.Contains("open URL https://store.example.com/parking", Log);
        Assert.True(P_HUD.PT.IsVisible);
        Assert.True(ReferenceManager.I.carControl.readUserInput);
        ReferenceManager.I.carControl.readUserInput = false;
        Do("click No", "wait 0.5");
        Assert.True(P_HUD.PT.IsVisible);
        Assert.True(ReferenceManager.I.carControl.readUserInput);
        // Yes saves RatedBefore as 1 and opens the store address once. No only returns to the HUD,
        // so the URL count stays at 1.
        Assert.Equal(1, Count("open URL"));
    }

    [Fact]
    public void ExitScreen_EscapeShowsAndHidesItAndExitQuits()
    {
        Start();
        Do("key Escape", "wait 0.5");
        Assert.True(P_ExitScreen.PT.IsVisible);
        Do("key Escape", "wait 0.5");
        Assert.False(P_ExitScreen.PT.IsVisible);
        Do("key Escape", "wait 0.5", "click P_ExitScreen/Exit");
        // Escape toggles the exit screen. A third Escape shows it again, and Exit sets
        // Engine.HasQuit.
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void Sharing_FacebookDialogAndTwitterLoginThenPost()
    {
        Start();
        Do("click P_MainMenu/Facebook");
        Assert.Contains("Facebook: share dialog", Log);
        Assert.Contains("link: https://games.example.com/parking", Log);
        Assert.Contains("name: Car Parking", Log);
        Assert.Contains("picture: https://games.example.com/parking.png", Log);
        Assert.Contains("caption: Park it", Log);
        Assert.Contains("description: Park the car", Log);
        Do("click P_MainMenu/Twitter");
        Assert.Contains("login dialog", Log);
        // The first Twitter click only opens the login dialog. The second one posts postText,
        // logged in quotes.
        Assert.DoesNotContain("posted", Log);
        Do("click P_MainMenu/Twitter");
        Assert.Contains("posted \"" + GameTwitterManager.I.postText + "\"", Log);
    }

    [Fact]
    public void Links_EachButtonOpensItsUrl()
    {
        Start();
        Do("click MoreGames", "click ClickedLogo", "click ClickedFaceBook", "click ClickedTwitter", "click Y8", "click Preloader", "click ClickedLoadingScreen");
        LinkManager links = LinkManager.I;
        foreach (string url in new[] { links.MoreGamesURLandroid, links.LogoURL, links.FaceBookURL, links.TwitterURL, links.Y8URL, links.PreloaderURL, links.LoadingScreenURL })
            Assert.Contains("open URL " + url, Log);
        // Exactly seven "open URL" lines, one for each button. Afterwards the y8 object is hidden
        // and the first logo is shown.
        Assert.Equal(7, Count("open URL"));
        Assert.False(LinkManager.I.y8.activeSelf);
        Assert.True(LinkManager.I.BratalinLogos[0].activeSelf);
    }

    [Fact]
    public void Analytics_LogsScreenViewsUnlessDisabledAndTheLastMenuAtQuit()
    {
        Start();
        AnalyticsManager.I.OnCreditsPressed();
        AnalyticsManager.I.OnLevelFailed();
        Assert.Contains("screen view \"Credits Pressed\"", Log);
        Assert.Contains("screen view \"Level Failed 1\"", Log);
        AnalyticsManager.I.disable = true;
        AnalyticsManager.I.OnOptionsPressed();
        AnalyticsManager.I.disable = false;
        AnalyticsManager.I.googleAnalytics = null;
        AnalyticsManager.I.OnHowToPlayPressed();
        // Only the first two views are logged. While disable is true, or while googleAnalytics is
        // null, no view is logged, and neither case throws.
        Assert.Equal(2, Count("screen view"));
        AnalyticsManager.I.googleAnalytics = Find("AnalyticsManager").GetComponent<GoogleAnalyticsV3>();
        Do("quit");
        // Restoring the component and quitting logs "How To play", the last view asked for while
        // googleAnalytics was null.
        Assert.Contains("screen view \"How To play\"", Log);
    }

    [Fact]
    public void CoroutineManager_BeginPauseResumeStopAndPooledHosts()
    {
        Start();
        BCManager manager = BCManager.I;
        new GameObject("SecondBCManager").AddComponent<BCManager>();
        Engine.Tick();
        // A second BCManager added later does not replace the first one as BCManager.I.
        Assert.Same(manager, BCManager.I);
        int steps = 0;
        bool completed = false, failed = false;
        BC bc = null;
        BCManager.Begin(ref bc, Steps(() => steps++, 100), BCManager.I);
        Engine.Run(0.1f);
        bc.Pause();
        int paused = steps;
        Engine.Run(0.1f);
        // While paused the step count stays the same over 0.1 s. After Resume it grows again, and
        // Stop makes IsRunning false.
        Assert.Equal(paused, steps);
        bc.Resume();
        Engine.Run(0.1f);
        Assert.True(steps > paused);
        bc.Stop();
        Assert.False(bc.IsRunning);
        BCAdvanced bca = null;
        BCManager.Begin(ref bca, Steps(() => { }, 2), BCManager.I, () => completed = true);
        Engine.Run(0.2f);
        // A routine of two steps calls its completion callback within 0.2 s. Stopping a BCAdvanced
        // early calls its failure callback instead.
        Assert.True(completed);
        BCManager.Begin(ref bca, Steps(() => { }, 100), BCManager.I, null, () => failed = true);
        bca.Stop();
        Assert.True(failed);
        // After the three Begin calls only one BCMB object exists.
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(BCMB)));
    }

    [Fact]
    public void ImageChanger_CyclesTexturesEveryPeriod()
    {
        Start();
        UITexture slide = Find("MainMenu/Camera/P_MainMenu/Slide1").GetComponent<UITexture>();
        Assert.Equal("SlideA", slide.mainTexture.name);
        Engine.Run(5f);
        Assert.Equal("SlideB", slide.mainTexture.name);
        Engine.Run(10f);
        // The slide shows SlideA at first, SlideB after 5 s, and SlideA again 10 s later.
        Assert.Equal("SlideA", slide.mainTexture.name);
    }

    [Fact]
    public void RotateObject_Spins25DegreesASecond()
    {
        Start();
        float before = Find("Windmill").transform.rotation.eulerAngles.y;
        Engine.Run(2f);
        // 2 s at 25 degrees a second adds 50 degrees of heading, compared at whole-degree
        // precision.
        Assert.Equal(before + 50f, Find("Windmill").transform.rotation.eulerAngles.y, 0);
    }

    [Fact]
    public void LookAtTargetSpot_TurnsTowardTheSpotOnlyBeyond15Units()
    {
        Start();
        Transform arrow = Car.transform.Find("Arrow");
        Vector3 spot = Find("TargetSpot[S]").transform.position;
        Assert.True(Vector3.Angle(arrow.forward, spot - arrow.position) < 1f);
        Vector3 kept = arrow.forward;
        PlaceCar(10f, 10f);
        Assert.True(Vector3.Angle(arrow.forward, kept) < 0.01f);
        // At the start the arrow points at the spot within 1 degree. After the car moves to (10,
        // 10) the arrow keeps its old direction, so it no longer points at the spot.
        Assert.True(Vector3.Angle(arrow.forward, spot - arrow.position) > 30f);
    }

    [Fact]
    public void VehicleHealth_AnExplosionSetsFlamesAndScoresOnceUntilReset()
    {
        Start();
        GameObject blast = new GameObject("Blast");
        blast.tag = "Explosion";
        blast.AddComponent<Rigidbody>();
        blast.AddComponent<Collider>();
        VehicleHealth wreck = Find("Wreck").GetComponent<VehicleHealth>();
        ScoreSystem score = ReferenceManager.I.scoreSystem;
        foreach (float z in new[] { -20f, 50f, -20f, 50f })
        {
            blast.transform.position = new Vector3(0f, 0f, z);
            Engine.Tick();
        }
        Assert.True(wreck.flames.activeSelf);
        // The blast enters and leaves the wreck twice over four frames, yet only 500 points are
        // added. After Reset one more entry adds another 500, for 1000.
        Assert.Equal(500, score.roundScore);
        wreck.Reset();
        Assert.False(wreck.flames.activeSelf);
        blast.transform.position = new Vector3(0f, 0f, -20f);
        Engine.Tick();
        Assert.Equal(1000, score.roundScore);
    }

    [Fact]
    public void WaypointStopper_HaltsTheTrafficCarFor5Seconds()
    {
        Start();
        Transform traffic = Find("TrafficCar").transform;
        Engine.Run(1f);
        GameObject block = new GameObject("Block");
        block.AddComponent<Rigidbody>();
        block.AddComponent<Collider>();
        block.transform.position = traffic.Find("Stopper").position;
        Engine.Tick();
        Vector3 halted = traffic.position;
        Engine.Run(4.5f);
        // With the block on the Stopper, the traffic car holds still for 4.5 s. It has moved more
        // than 1 unit once a further second passes.
        Assert.Equal(halted, traffic.position);
        Engine.Run(1f);
        Assert.True(Vector3.Distance(halted, traffic.position) > 1f);
    }

    [Fact]
    public void TargetSpots_TurnOnAndOff()
    {
        Start();
        TargetSpot.I.CheckIfTargetSpotShouldBeTurnedOn(false);
        TargetPickupSpot.I.CheckIfTargetSpotShouldBeTurnedOn(false);
        // Turning a spot off makes Find give null for it, and turning it on makes Find return it
        // again.
        Assert.Null(Find("TargetSpot[S]"));
        Assert.Null(Find("TargetPickupSpot"));
        TargetSpot.I.CheckIfTargetSpotShouldBeTurnedOn(true);
        TargetPickupSpot.I.CheckIfTargetSpotShouldBeTurnedOn(true);
        Assert.NotNull(Find("TargetSpot[S]"));
        Assert.NotNull(Find("TargetPickupSpot"));
    }

    [Fact]
    public void FromInt_GivesTheBitPositionsOfAMask()
    {
        Start();
        // The mask is turned into its set bit positions in rising order. The two layers are bits 9
        // and 10, -1 includes bit 31, and 0 gives none.
        Assert.Equal(new[] { 9, 10 }, GameManager.I.FromInt(GameManager.LM_MAP_FLOOR | GameManager.LM_PLAYER));
        Assert.Contains(31, GameManager.I.FromInt(-1));
        Assert.Empty(GameManager.I.FromInt(0));
    }

    [Fact]
    public void PerT_MeasuresTimeSinceAwake()
    {
        Start();
        float before = PerT.I.TimeSec;
        Thread.Sleep(50);
        // A 50 ms sleep must raise TimeSec by 0.04 to 5 s. TimeSec times 1000 must lie between the
        // millisecond Time readings taken around it.
        Assert.InRange(PerT.I.TimeSec - before, 0.04f, 5f);
        float msBefore = PerT.I.Time;
        float sec = PerT.I.TimeSec;
        Assert.InRange(sec * 1000f, msBefore - 0.01f, PerT.I.Time + 0.01f);
    }

    [Fact]
    public void Health_DamageDownToZeroLosesTheGame()
    {
        Start();
        Health.I.Damage(60);
        Assert.DoesNotContain("Lost Game", Log);
        Health.I.Damage(40);
        Assert.Equal(0, Health.I.health);
        // 60 then 40 damage takes health from 100 to 0. Only then is "Lost Game" logged, through
        // Debug.LogError, hence the prefix.
        Assert.Contains("ERROR: Lost Game", Log);
    }

    [Fact]
    public void ScoreSystem_AddLoseAndReset()
    {
        Start();
        ScoreSystem score = ReferenceManager.I.scoreSystem;
        score.AddScore(500);
        score.LoseScore(200);
        // 500 added and 200 lost give 300. ResetScore then zeroes the round score and sets
        // startingScore back to 10000 from 5.
        Assert.Equal(300, score.roundScore);
        score.startingScore = 5;
        score.ResetScore();
        Assert.Equal(0, score.roundScore);
        Assert.Equal(10000f, score.startingScore);
    }

    [Fact]
    public void JsonSample_RoundTripsItsModelAndLogs4()
    {
        new JNSimpleObjectSample().Sample();
        // The sample's only output is the line "4".
        Assert.Equal("4", Log.Trim());
    }
}
