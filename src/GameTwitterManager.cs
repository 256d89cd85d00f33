/*
 * Posts status updates through the TwitterCombo plugin, which Start initializes with the consumer
 * key pair. The parameterless Post sends postText without an image. Post(text, image) opens the
 * login dialog instead of posting when no user is logged in.
 */
using UnityEngine;

public class GameTwitterManager : ALRORIOSingleton<GameTwitterManager>
{
	public string ConsumerKey;
	public string ConsumerSecret;
	public bool PostImage = false;
	
	// Put your Web Only Twitter Settings
	[Header("Twitter (Web)")]
	public string WebLink;
	public static string screenshotFilename = "twitter.png";

	public void Post()
	{
		// Passing false means this overload never attaches a screenshot, even when PostImage is
		// set.
		Post(postText, false);
	}

	// Use this for initialization
	void Start () {
		TwitterCombo.init(ConsumerKey, ConsumerSecret); 
	}

	#region Web Only Features

	void completionHandler(string error, object result)
	{
		if (error != null)
		{
			Debug.LogError(error);
			return;
		}
		
		Prime31.Utils.logObject(result);
	}

	#endregion

	public string postText = "Check out this fancy game http://fancygame.example!";

	public void Post(string text, bool image)
		{
			if (!TwitterCombo.isLoggedIn())
				TwitterCombo.showLoginDialog();
			else if (PostImage && image)
			{
				Application.CaptureScreenshot(screenshotFilename);
				string filePath = Application.persistentDataPath + "/" + screenshotFilename;
				// The image is attached only when both PostImage and image are true and the file
				// exists under persistentDataPath; otherwise only the text is sent.
				if (System.IO.File.Exists(filePath))
				{
					TwitterCombo.postStatusUpdate(text, filePath);          			
				}
				else
					TwitterCombo.postStatusUpdate(text);
			}
			else
				TwitterCombo.postStatusUpdate(text);
		}
	}
