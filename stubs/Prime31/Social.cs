// Stand-in for the Prime31 Facebook and Twitter plug-ins. No sign-in service is here: Facebook never
// has a valid session, and the Twitter login dialog signs the player in. Dialogs and posts are
// written to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        /// <summary>Writes the object, and a dictionary or list entry by entry.</summary>
        public static void logObject(object obj)
        {
            if (obj is IDictionary)
                foreach (DictionaryEntry e in (IDictionary)obj) Debug.Log(e.Key + ": " + e.Value);
            else if (obj is IList)
                foreach (object o in (IList)obj) Debug.Log(o);
            else
                Debug.Log(obj);
        }
    }
}

public static class FacebookCombo
{
    public static void init() { Debug.Log("Facebook: init"); }

    public static bool isSessionValid() { return false; }

    public static void showFacebookShareDialog(Dictionary<string, object> parameters)
    {
        Debug.Log("Facebook: share dialog");
        Prime31.Utils.logObject(parameters);
    }
}

public class Facebook
{
    public static readonly Facebook instance = new Facebook();

    public void checkSessionValidityOnServer(Action<bool> completionHandler) { completionHandler(false); }
}

public static class FacebookManager
{
    public static event Action<object> graphRequestCompletedEvent;
}

public static class TwitterCombo
{
    static bool _loggedIn;

    public static void init(string consumerKey, string consumerSecret) { Debug.Log("Twitter: init"); }

    public static bool isLoggedIn() { return _loggedIn; }

    public static void showLoginDialog()
    {
        Debug.Log("Twitter: login dialog; the player signs in");
        _loggedIn = true;
    }

    public static void postStatusUpdate(string status) { Debug.Log("Twitter: posted \"" + status + "\""); }

    public static void postStatusUpdate(string status, string pathToImage)
    {
        Debug.Log("Twitter: posted \"" + status + "\" with image " + pathToImage);
    }
}
