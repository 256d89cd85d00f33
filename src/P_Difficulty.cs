using UnityEngine;

/// <summary>
/// This is the difficulty setter script
/// </summary>
public class P_Difficulty : GuiALRORIO<P_Difficulty>
{
    public enum Difficulty
    {
        Easy,
        Medium,
        Hard,
        Practise
    }

    [Tooltip("This is the difficulty the player will select, this determines the time required for stars look in the code you will see four methods and see how it was done")]
    public Difficulty SelectedDifficulty;

    public void Easy()
    {
        SelectedDifficulty = Difficulty.Easy;
        MinuteCounter.I.canCount = true;
        // Star times are scaled from the level's own times, so 50 becomes 40 however often Easy is
        // picked.
        P_Levels.I.CurrentLevelGui.ScaleStarTimes(0.8F);
        P_Levels.I.LoadSelectedLevel();
    }
    void Medium()
    {
        SelectedDifficulty = Difficulty.Medium;
        MinuteCounter.I.canCount = true;
        P_Levels.I.CurrentLevelGui.ScaleStarTimes(1F);
        P_Levels.I.LoadSelectedLevel();
    }
    void Hard()
    {
        SelectedDifficulty = Difficulty.Hard;
        MinuteCounter.I.canCount = true;
        // Hard widens the level's own times by 10%: 50 becomes 55.
        P_Levels.I.CurrentLevelGui.ScaleStarTimes(1.1F);
        P_Levels.I.LoadSelectedLevel();
    }

    void Practice()
    {
        SelectedDifficulty = Difficulty.Practise;
        // Practice turns the counter off, so the timer stands still.
        MinuteCounter.I.canCount = false;
        P_Levels.I.LoadSelectedLevel();
    }
}
