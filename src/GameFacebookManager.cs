/*
 * Shares a configured link on Facebook through the FacebookCombo plugin. Start logs every
 * completed graph request and initializes the plugin. Post checks for a local session and then
 * asks the server whether it is still valid. Every path ends in RealPost, either directly or
 * through Login.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameFacebookManager : ALRORIOSingleton<GameFacebookManager>
{
    // Change the ID in the AndroidManifest.xml
    public string applicationId = "CHANGE ANDROID MANIFEST!!!";
	public string link;
	public string linkName;
	public string pictureUrl;
	public string caption;
	public string description;

    // Put your Web Only Facebook Settings
    [Header("Facebook (Web)")]
    public string WebLink;
    public static string screenshotFilename = "facebook.png";

    public void Post()
    {
        if (FacebookCombo.isSessionValid())

            Facebook.instance.checkSessionValidityOnServer(isValid => {

                if (isValid)

                    RealPost();

                else

                    Login();

            });

        else

            Login();
    }
    /// <summary>
    /// Logs the error and stops, or otherwise dumps the result object through the Prime31 logger.
    /// </summary>
    void completionHandler(string error, object result)
    {
        if (error != null)
        {
            Debug.LogError(error);
            return;
        }

        Prime31.Utils.logObject(result);
    }
    // Use this for initialization
    void Start()
    {
        FacebookManager.graphRequestCompletedEvent += result => Prime31.Utils.logObject(result);

        FacebookCombo.init();
    }

    void RealPost()
    {
        // The share dialog receives the inspector fields under these keys, and empty fields are
        // passed on as they are.
        var dictionary = new Dictionary<string, object>
        { 
            { "link", link },
            { "name", linkName },
            { "picture", pictureUrl },
            { "caption", caption },
            { "description", description }
        };

        FacebookCombo.showFacebookShareDialog(dictionary);
    }

    public void Login()
    {
        RealPost();
    }

}
