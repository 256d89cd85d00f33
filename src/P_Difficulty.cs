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
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        // Star times are scaled from the level's own times, so 50 becomes 40 however often Easy is
        // picked.
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.ScaleStarTimes(0.8F);
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
    }
    void Medium()
    {
        SelectedDifficulty = Difficulty.Medium;
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.ScaleStarTimes(1F);
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
    }
    void Hard()
    {
        SelectedDifficulty = Difficulty.Hard;
        ALRORIOSingleton<MinuteCounter>.I.canCount = true;
        // Hard widens the level's own times by 10%: 50 becomes 55.
        ALRORIOSingleton<P_Levels>.I.CurrentLevelGui.ScaleStarTimes(1.1F);
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
    }

    void Practice()
    {
        SelectedDifficulty = Difficulty.Practise;
        // Practice turns the counter off, so the timer stands still.
        ALRORIOSingleton<MinuteCounter>.I.canCount = false;
        ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
    }
}
