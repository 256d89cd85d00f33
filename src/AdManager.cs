/*
 * Wraps the AdMob plugin for banner and interstitial ads on Android and iOS. Start initializes the
 * plugin and preloads one interstitial. The requesting flag is shared by request, ShowInterstitial
 * and the failure handler, so only one interstitial load is pending at a time. Displaying an ad
 * leads to a fresh request.
 */
using UnityEngine;
using System.Collections;

public class AdManager : ALRORIOSingleton<AdManager> 
{
	/*This is for Android*/
	public string androidPublisherId;
	public string androidInterstitialUnitId;
	public string androidBannerUnitId;
	
	/*And this is for IOS*/
	public string iosPublisherId;
	public string iosInterstitialUnitId;
	public string iosBannerUnitId;
	
	public bool interstitialEnabled = true;
	public bool bannerEnabled = false;
	public AdMobLocation bannerLocation = AdMobLocation.bottom;
	public AdMobBanner bannerType;
	
	/// <summary>
	/// True from the moment an interstitial request is sent until one is displayed or its load
	/// fails; request() does nothing while it is set.
	/// </summary>
	private bool requesting;	
	/// <summary>
	/// Makes ShowBanner and HideBanner idempotent: a second ShowBanner call before HideBanner
	/// creates no second banner.
	/// </summary>
	private bool bannerShown;
	
	void Start()
	{
		AdMob.init(androidPublisherId, iosPublisherId);
		request();
	}
	
	public void ShowBanner()
	{
		if(bannerEnabled && !bannerShown)
		{
			bannerShown = true;
			AdMob.createBanner(iosBannerUnitId, androidBannerUnitId, bannerType, bannerLocation);
		}
	}
	
	public void HideBanner()
	{
		if(bannerEnabled && bannerShown)
		{
			bannerShown = false;
			AdMob.destroyBanner();
		}
	}
	
	public void DisplayInterstitial()
	{
		if(interstitialEnabled)
			StartCoroutine(ShowInterstitial());
	}
	
	private void request()
	{
		if(!requesting && interstitialEnabled)
		{
			requesting = true;	
			AdMob.requestInterstital(androidInterstitialUnitId, iosInterstitialUnitId);
		}
	}
	
	private IEnumerator ShowInterstitial()
	{
		yield return new WaitForSeconds(1f);
		
		// If the ad is not ready, requesting stays true, so the request() call at the end is
		// skipped and the pending load goes on.
		if(AdMob.isInterstitalReady())
		{
			AdMob.displayInterstital();
			requesting = false;
		}
		
		// After a successful display, a new request goes out 3 seconds after DisplayInterstitial
		// was called.
		yield return new WaitForSeconds(2f);
		request();
	}
	
	private void OnEnable()
	{
		// Handlers are added only for the ad types enabled at this moment, and OnDisable removes
		// them using the same flags.
		if(bannerEnabled)
		{
			AdMob.receivedAdEvent += receivedAdEvent;
			AdMob.failedToReceiveAdEvent += failedToReceiveAdEvent;
		}
		
		if(interstitialEnabled)
		{
			AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
		}
	}
	
	private void OnDisable()
	{
		if(bannerEnabled)
		{
			AdMob.receivedAdEvent -= receivedAdEvent;
			AdMob.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		}
		
		if(interstitialEnabled)
		{
			AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
			AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		}
	}
	
	private void receivedAdEvent()
	{
		
	}
	
	private void failedToReceiveAdEvent(string error)
	{
		
	}
	
	private void interstitialReceivedAdEvent()
	{
		
	}
	
	private void interstitialFailedToReceiveAdEvent(string error)
	{
		// A failed load clears the flag and requests again at once, so failures are retried with
		// no delay.
		requesting = false;
		request();
	}
}
