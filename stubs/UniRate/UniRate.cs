// Stand-in for the UniRate rating prompt: counts the events it is given and writes each one.
using UnityEngine;

public class UniRate
{
    static UniRate _instance;
    int _events;

    public static UniRate Instance { get { return _instance ?? (_instance = new UniRate()); } }

    public void LogEvent(bool canPromptForRating)
    {
        _events++;
        Debug.Log("UniRate: event " + _events + (canPromptForRating ? ", may prompt for a rating" : ""));
    }
}
