// Stand-in for the Google Analytics plug-in: writes the screen view it would send.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen view \"" + title + "\"");
    }
}
