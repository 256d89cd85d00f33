/*
 * Drives the game through xUnit tests that check the parking, level, menu-history, advert,
 * routine, link, score, damage and driving rules against their edge cases. Each test calls Start
 * first and then acts through the game's singletons or the Do input script. Engine.Run lets timed
 * effects such as panel changes or delayed requests happen before they are checked. Bump stands in
 * for a collision by placing a tagged moving body on the car.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void CheckSpot_DistanceAngleEitherWayRoundSpeedAndFire()
    {
        Start();
        PlayLevel(1);
        // Each case gives the car's sideways offset, heading in degrees, speed, and whether it
        // should count as parked. The cases bracket each limit: 2.4 versus 2.6 offset, 14 versus
        // 16 degrees, and 0.9 versus 1.1 speed. 166 and 194 degrees both park, so a car facing the
        // other way within 15 degrees also counts.
        var cases = new[]
        {
            (2.4f, 0f, 0f, true), (2.6f, 0f, 0f, false), (0f, 14f, 0f, true), (0f, 16f, 0f, false),
            (0f, 166f, 0f, true), (0f, 164f, 0f, false), (0f, 194f, 0f, true), (0f, 0f, 0.9f, true), (0f, 0f, 1.1f, false)
        };
        foreach (var (x, heading, speed, parks) in cases)
        {
            // The level is reloaded before every case, so no placement carries over into the next
            // one.
            P_Levels.I.CurrentLevelCnt = 1;
            P_Levels.I.LoadSelectedLevel();
            PlaceCar(x, 20f, heading, speed);
            // A parked car is shown by the checker having disabled itself.
            Assert.Equal(parks, !ParkingChecker.I.enabled);
        }
        P_Levels.I.LoadSelectedLevel();
        // With the fire active, even a centred, straight, still car must leave the checker
        // enabled.
        ReferenceManager.I.playerHealth.fire.SetActive(true);
        PlaceCar(0f, 20f);
        Assert.True(ParkingChecker.I.enabled);
    }

    [Fact]
    public void OnLevelComplete_UnlocksOnlyFromTheFurthestLevelAndLoopsAfterTheLast()
    {
        // This saved furthest level is set before Start so that it is read at launch.
        PlayerPrefs.SetInt("CurrentLevelGui", 2);
        Start();
        P_Levels.I.CurrentLevelCnt = 1;
        P_Levels.I.OnLevelComplete();
        Assert.Equal(2, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
        P_Levels.I.OnLevelComplete();
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelGui"));
        Assert.False(P_GameCompletedScreen.PT.IsVisible);
        // Completing from level 3 raises the saved value to 4 and sends the current level back to
        // 1. The completed screen only appears after the 0.5 second run.
        P_Levels.I.OnLevelComplete();
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevelGui"));
        Assert.Equal(3, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
        Engine.Run(0.5f);
        Assert.True(P_GameCompletedScreen.PT.IsVisible);
    }

    [Fact]
    public void GoBack_DoesNothingOnAnEmptyHistoryAndRestoresGroupsLastFirst()
    {
        Start();
        // Going back with no history must leave the main menu showing.
        GuiManager.I.GoBack();
        Engine.Run(0.5f);
        Assert.True(P_MainMenu.PT.IsVisible);
        // Two groups are stacked: the first holds two panels and the second holds one. The later
        // group must come back first.
        GuiManager.I.PanelsToGoBackToLater(P_Credits.PT, P_Tutorial.PT);
        GuiManager.I.PanelsToGoBackToLater(P_Options.PT);
        GuiManager.I.GoBack();
        Engine.Run(0.5f);
        Assert.True(P_Options.PT.IsVisible);
        Assert.False(P_MainMenu.PT.IsVisible);
        GuiManager.I.GoBack();
        Engine.Run(0.5f);
        Assert.True(P_Credits.PT.IsVisible && P_Tutorial.PT.IsVisible);
        Assert.False(P_Options.PT.IsVisible);
        // Both groups have been used up, so the history list is empty again.
        Assert.Empty(GuiManager.I.LastWindows);
    }

    [Fact]
    public void AdManager_ShowsOneBannerAtATimeAndRequestsOneInterstitialAtATime()
    {
        Start();
        AdManager.I.ShowBanner();
        Assert.Equal(1, Count("banner shown"));
        AdManager.I.HideBanner();
        // A second hide while already hidden must not log another hide.
        AdManager.I.HideBanner();
        Assert.Equal(1, Count("banner hidden"));
        Engine.Run(6f);
        Assert.Equal(2, Count("interstitial requested"));
        AdManager.I.DisplayInterstitial();
        AdManager.I.DisplayInterstitial();
        // Two display calls lead to two shows and only one extra request, for 3 in total, once 3.5
        // seconds have run.
        Engine.Run(3.5f);
        Assert.Equal(2, Count("interstitial shown"));
        Assert.Equal(3, Count("interstitial requested"));
    }

    [Fact]
    public void BC_PauseAndResumeThrowWhenMisused()
    {
        Start();
        // A new BC has not been started, so both Pause and Resume must throw.
        BC bc = new BC();
        Assert.Throws<Exception>(() => bc.Pause());
        Assert.Throws<Exception>(() => bc.Resume());
        BCManager.Begin(ref bc, Steps(() => { }, 100), BCManager.I);
        // A running routine cannot be resumed.
        Assert.Throws<Exception>(() => bc.Resume());
        bc.Stop();
        // After Stop, both calls throw again.
        Assert.Throws<Exception>(() => bc.Resume());
        Assert.Throws<Exception>(() => bc.Pause());
    }

    [Fact]
    public void LinkManager_BlocksLinksOnTheBlockedAndLicensingHosts()
    {
        Environment.SetEnvironmentVariable("GAME_URL", "https://www.bratalin.com/play");
        Start();
        Do("click MoreGames", "click ClickedLogo", "click ClickedLoadingScreen", "click Y8");
        Assert.Equal(1, Count("open URL"));
        Assert.True(LinkManager.I.BratalinLogos[0].activeSelf);
        // Reset clears the logged events so that each host's URL count starts from zero.
        Engine.Reset();
        Environment.SetEnvironmentVariable("GAME_URL", "http://www.flashgamelicense.com/view");
        Start();
        // On the licensing host, only two of these five clicks open a URL, and the logo objects
        // stay hidden.
        Do("click MoreGames", "click ClickedLogo", "click Preloader", "click ClickedFaceBook", "click ClickedTwitter");
        Assert.Equal(2, Count("open URL"));
        Assert.False(LinkManager.I.BratalinLogos[0].activeSelf);
        Assert.False(LinkManager.I.y8.activeSelf);
        Engine.Reset();
        Environment.SetEnvironmentVariable("GAME_URL", "https://www.y8.com/games/parking");
        Start();
        Assert.True(LinkManager.I.y8.activeSelf);
    }

    [Fact]
    public void ScoreWorkOutNew_TakesTenToFourteenPointsASecondOnlyWhileCounting()
    {
        Start();
        ScoreSystem score = ReferenceManager.I.scoreSystem;
        MinuteCounter.I.canCount = true;
        int lowest = int.MaxValue, highest = 0;
        for (int i = 0; i < 100; i++)
        {
            score.ResetScore();
            MinuteCounter.I.timer = 60f;
            score.ScoreWorkOutNew();
            // The assertions imply roundScore = 10000 − rate × 60 for a whole rate. 9160 gives
            // rate 14 and 9400 gives rate 10. The test relies on 100 random runs reaching both
            // ends.
            Assert.Equal(0, (10000 - score.roundScore) % 60);
            lowest = Math.Min(lowest, score.roundScore);
            highest = Math.Max(highest, score.roundScore);
        }
        Assert.Equal(9160, lowest);
        Assert.Equal(9400, highest);
        MinuteCounter.I.canCount = false;
        score.ResetScore();
        score.ScoreWorkOutNew();
        // With counting off, neither the round score nor the total score moves.
        Assert.Equal(0, score.roundScore);
        Assert.Equal(0, score.totalScore);
    }

    [Fact]
    public void PlayerHealth_IgnoresSlowAndOwnContactsBlocksRepeatsAndFailsOnlyWithInput()
    {
        Start();
        PlayLevel(1);
        // A slow contact and contacts tagged Player or Floor must not trigger the penalty.
        Bump("Untagged", 0.3f);
        Bump("Player", 5f);
        Bump("Floor", 5f);
        Assert.False(P_HUD.I.penalty.activeSelf);
        Bump("Untagged", 5f);
        Assert.True(P_HUD.I.penalty.activeSelf);
        // A repeat hit within the block time must leave the timer between 10 and 19. After 3.1
        // seconds, a hit pushes it above 20.
        Bump("Untagged", 5f);
        Assert.InRange(MinuteCounter.I.timer, 10f, 19f);
        Engine.Run(3.1f);
        Bump("Untagged", 5f);
        Assert.True(MinuteCounter.I.timer > 20f);
        Engine.Run(3.1f);
        // Input is switched off, so losing all health must not bring up the lost screen.
        ReferenceManager.I.carControl.readUserInput = false;
        Bump("Water", 5f);
        Assert.Equal(0f, ReferenceManager.I.playerHealth.MPlayerHealth);
        Engine.Run(0.5f);
        Assert.False(P_YouLostScreen.PT.IsVisible);
    }

    /// <summary>Something with that tag runs into the car at that speed.</summary>
    static void Bump(string tag, float speed)
    {
        GameObject obstacle = new GameObject("Obstacle");
        obstacle.tag = tag;
        obstacle.AddComponent<Rigidbody>().velocity = new Vector3(speed, 0f, 0f);
        obstacle.AddComponent<Collider>();
        obstacle.transform.position = Car.transform.position;
        // One tick lets the collision register. Destroying the obstacle and ticking again clears
        // it before the next bump.
        Engine.Tick();
        UnityEngine.Object.Destroy(obstacle);
        Engine.Tick();
    }

    [Fact]
    public void CarControl_BrakesWhileMovingAndReversesFromAStandstill()
    {
        Start();
        PlayLevel(1);
        // Pulling back after a second of driving forward brakes and keeps the forward gear.
        Do("axis Vertical 1", "wait 1", "axis Vertical -1");
        Assert.Equal(1, ReferenceManager.I.carControl.gearInput);
        Assert.True(ReferenceManager.I.carControl.brakeInput > 0f);
        // After two more seconds of holding back, the car has stopped and moves backwards at more
        // than 1 unit a second.
        Do("wait 2", "axis Vertical 0");
        Assert.Equal(-1, ReferenceManager.I.carControl.gearInput);
        Assert.True(Vector3.Dot(Car.GetComponent<Rigidbody>().velocity, Car.transform.forward) < -1f);
    }
}
