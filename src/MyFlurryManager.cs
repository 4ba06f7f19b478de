/*
 * Bridges the game's ad requests to the Flurry Android plugin and reports failures back so another
 * network can be tried. ShowBanner, ShowInterstitial and PlayVideo only start a fetch, and the ad
 * is displayed later in spaceDidReceiveAdEvent when the plugin reports the matching space. If a
 * space has no ad or fails to load, the handlers call the TryAnother methods on
 * MyAdNetworkSelectManager or VideoAdManager with "flurry". Two flags are reset before each fetch
 * and set on display, so one request shows a banner or interstitial at most once.
 */
using UnityEngine;
using System;

public class MyFlurryManager : MonoBehaviour 
{
	/// <summary>
	/// Must carry a MyAdNetworkSelectManager component, because the failure handlers look it up on
	/// every call and would throw if it were missing.
	/// </summary>
	public GameObject AdNetworkSelectManager;
	public MyVideoAdManager VideoAdManager;
	
	/// <summary>
	/// False means the next received banner may be shown. ShowBanner clears it and
	/// spaceDidReceiveAdEvent sets it after displaying.
	/// </summary>
	private bool isBannerVisible = false;
	private bool isInterstitialVisible = false;
	
	/// <summary>
	/// The plugin events are static, so every += here needs the matching -= in OnDisable, or a
	/// disabled manager keeps receiving callbacks.
	/// </summary>
	private void OnEnable(){
		FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
		FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
	}
	
	private void OnDisable(){
		FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
		FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
	}
	
	private void Start ()	
	{
		FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
	}
	
	public void ShowBanner(MyBannerSizeEnum selectedBannerSize){
		
		// Empty means no banner is wanted. Any other size fetches the same bottom banner space.
		if(selectedBannerSize == MyBannerSizeEnum.Empty){
			return;
		}
		
		isBannerVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BANNER_BOTTOM);
	}
	
	public void ShowInterstitial(){
		
		isInterstitialVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.INTERSTITIAL_FULL);
	}
	
	/// <summary>
	/// Unlike the other two requests, no flag is reset here, because the video branch of
	/// spaceDidReceiveAdEvent displays without checking one.
	/// </summary>
	public void PlayVideo(){
		
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.INTERSTITIAL_FULL);
	}
	
	public void DestroyBanner(){
		
		Debug.Log("My Flurry DestroyBanner");
		FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
	}
	
	private void adAvailableForSpaceEvent(String adSpace){
		Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
    }
    /// <summary>
    /// Handled exactly like spaceDidFailToReceiveAdEvent. The space name picks which fallback runs,
    /// and a name matching none of the three IDs is only logged.
    /// </summary>
    private void adNotAvailableForSpaceEvent(String adSpace){
		
		Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);
		
		// For the banner, control passes to the network selector, and the flag is cleared so a
		// banner received later is not blocked.
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			FlurryAndroid.removeAd(adSpace); //Without this, interstitial never appears in next calls
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){
			FlurryAndroid.removeAd(adSpace); //Without this, video never appears in next calls
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
    }
    private void spaceDidFailToReceiveAdEvent(String adSpace){
		
		Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);
		
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			FlurryAndroid.removeAd(adSpace); //Without this, interstitial never appears in next calls
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){
			FlurryAndroid.removeAd(adSpace); //Without this, video never appears in next calls
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
    }
    private void spaceDidReceiveAdEvent(String adSpace){
		
		Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
		
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)){
			// Guards against showing the banner twice for one fetch. For example, ShowBanner sets
			// the flag false, the first receive displays the banner and sets it true, and a second
			// receive before the next ShowBanner is ignored.
			if(!isBannerVisible){
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BANNER_BOTTOM, 1000);
				isBannerVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)){
			
			if(!isInterstitialVisible){
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.INTERSTITIAL_FULL, 1000);
				isInterstitialVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)){ //Always Shows 
			FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.INTERSTITIAL_FULL, 1000);
		}
    }
    /// <summary>
    /// Removes the space before rewarding, then grants coins through VideoAdManager once per
    /// completion callback received.
    /// </summary>
    private void onVideoCompletedEvent(String adSpace){
		FlurryAndroid.removeAd(adSpace); //Without this, video never appears in next calls
		
		Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
		VideoAdManager.giveCoinsForPlayingVideo();
    }
    /// <summary>
    /// Removes whatever space closed, banner included. The show methods fetch afresh on each call
    /// either way.
    /// </summary>
    private void onAdClosedEvent(String adSpace){
		Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
		FlurryAndroid.removeAd(adSpace);
    }
    /// <summary>
    /// The notifications below are only logged and change no state.
    /// </summary>
    private void onApplicationExitEvent(String adSpace){
		Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
    }
    private void onRenderFailedEvent(String adSpace){
		Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
    }
    private void onAdClickedEvent(String adSpace){
		Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
    }
    private void onAdOpenedEvent(String adSpace){
		Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
    }
    
}
