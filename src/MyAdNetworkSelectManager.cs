using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Asks the server for the ad networks in order and shows each ad through the first one that this
/// project has. A network that fails hands on to the ones after it; where none is left, no ad.
/// </summary>
public class MyAdNetworkSelectManager : MonoBehaviour {

	public MyFlurryManager FlurryManager;
	public MyBannerSizeEnum BannerSize = MyBannerSizeEnum.SmartBanner;

	private string[] adNetworks = new string[0];

	void Start(){
		StartCoroutine(LoadAdNetworks());
	}

	IEnumerator LoadAdNetworks(){
		WWW adNetworksData = new WWW(MyGameConstants.AD_NETWORK_SELECT_URL);
		yield return adNetworksData;

		if(adNetworksData.error != null){
			Debug.Log(adNetworksData.error);
		}else{
			adNetworks = adNetworksData.text.Trim().Split('|');
			ShowBanner();
		}
	}

	public void ShowBanner(){
		ShowAd(0, false);
	}

	public void ShowInterstitial(){
		ShowAd(0, true);
	}

	public void ShowBanner_TryAnother(string failedAdNetwork){
		ShowAd(Array.IndexOf(adNetworks, failedAdNetwork) + 1, false);
	}

	public void ShowInterstitial_TryAnother(string failedAdNetwork){
		ShowAd(Array.IndexOf(adNetworks, failedAdNetwork) + 1, true);
	}

	private void ShowAd(int firstAdNetwork, bool interstitial){
		for(int i = firstAdNetwork; i < adNetworks.Length; i++){
			// flurry is the only network in this project; the others are passed over.
			if(adNetworks[i].Equals("flurry")){
				if(interstitial){
					FlurryManager.ShowInterstitial();
				}else{
					FlurryManager.ShowBanner(BannerSize);
				}
				return;
			}
		}
		Debug.Log("No ad network left for the " + (interstitial ? "interstitial" : "banner"));
	}
}
