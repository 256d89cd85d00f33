/*
 * Keeps a vehicle's round score and converts the finishing time into a total that is added to
 * roundScore and may raise a saved best.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
    [Tooltip("This is the score you hve gotten for the round")]
    public int roundScore;
    [Tooltip("This is the total score at the end of the round")]
    public int totalScore;
    [Tooltip("This is the time left for the score work out")]
    float timeLeft;
    public float timeTaken;
    float newScore;
    public float startingScore = 10000;

    public void ResetScore()
    {
        roundScore = 0;
        startingScore = 10000;
    }

    public void AddScore(int amount)
    {
        roundScore += amount;
    }

    public void LoseScore(int amount)
    {
        roundScore -= amount;
    }

	public void ScoreWorkOutNew()
	{
		timeTaken = MinuteCounter.I.timer;
		// Integer Random.Range excludes 15, so each second costs 10 to 14 points. For example,
		// 60.7 s truncates to 60, and at 12 points gives 10000 - 720 = 9280.
		totalScore = (int)startingScore - ((int)timeTaken * Random.Range(10,15));
		CalculateEndOfRoundScore(totalScore);
		P_ScoreScreen.I.UpdateGUI();
	}
	

    public void CalculateEndOfRoundScore(int amount)
    {
        if (MinuteCounter.I.canCount)
        {
            roundScore += amount;

            // A saved best is only raised if its key already exists. totalScore is zeroed
            // afterwards, so it is 0 by the time UpdateGUI runs.
            if (!PlayerPrefs.HasKey("LevelGui " + P_Levels.I.CurrentLevelGui))
                return;

            int i = PlayerPrefs.GetInt("LevelGui " + P_Levels.I.CurrentLevelGui);
            if (i < roundScore)
            {
                PlayerPrefs.SetInt("LevelGui " + P_Levels.I.CurrentLevelGui, roundScore);
            }
        }
        totalScore = 0;
    }
}
