/*
 * Opens outbound links from UI click handlers and adjusts branding from the page URL the game runs
 * under. Start hides the logos under one address and shows a single GameObject only under another.
 * All handlers but the last return without opening anything when the page URL contains certain
 * host strings.
 */
using System;
using UnityEngine;


public class LinkManager : ALRORIOSingleton<LinkManager>
{
    public string MoreGamesURL;
    public string MoreGamesURLios;
    public string MoreGamesURLandroid;
	public string PreloaderURL;
	public string LogoURL;
	public string LoadingScreenURL;
    public string FaceBookURL;
    public string TwitterURL;
    public string Y8URL;
    public string BallerArcadeURL;
    public string currentURL;

	[Tooltip("This is the link that the player will be re-directed too IF the press yes, check code for an example")]
	public string RateURLandroid;
	
	[Tooltip("This is the link that the player will be re-directed too IF the press yes")]
	public string RateURLios;

    public GameObject y8;


    public GameObject[] BratalinLogos;

    void Start()
    {
        // currentURL is only written here; the checks below call Application.absoluteURL each
        // time.
        currentURL = Application.absoluteURL;

        // String.Contains is an ordinal, case-sensitive substring test, so a match in the path or
        // query also counts; either scheme hides every entry in the logo array.
        if (Application.absoluteURL.Contains("http://www.flashgamelicense.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com"))
        {
            foreach (GameObject logo in BratalinLogos)
            {
                logo.SetActive(false);
            }
        }

        // Start always overwrites this object's active state, whatever the scene set.
        if (Application.absoluteURL.Contains("y8.com"))
        {
            y8.SetActive(true);
        }
        else
        {
            y8.SetActive(false);
        }
    }

	public void ClickedLoadingScreen()
	{
        // This host guard opens every handler below except the last.
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
		Application.OpenURL(LoadingScreenURL);
	}

    public void MoreGames()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
        // Opens the Android field on every platform.
        Application.OpenURL(MoreGamesURLandroid);
    }

    public void Preloader()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
        // These handlers also skip the address that hides the logos in Start.
        if (Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
            return;
        Application.OpenURL(PreloaderURL);
    }

	public void ClickedLogo()
	{
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
        if (Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
            return;
		Application.OpenURL(LogoURL);
	}

    public void ClickedFaceBook()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
        if (Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
            return;
        Application.OpenURL(FaceBookURL);
    }

    public void ClickedTwitter()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
            return;
        if (Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
            return;
        Application.OpenURL(TwitterURL);
    }

    public void Y8()
    {
        // There is no host guard here, so this link opens on any host.
        Application.OpenURL(Y8URL);
    }
}
