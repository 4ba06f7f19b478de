using UnityEngine;
using System;

/// <summary>
/// WatchVideoButton plays a video for coins, at most MAX_VIDEO_PLAY_PER_DAY a day. The plays are
/// counted in videoPlayTimes for the day saved in lastVideoDateTime.
/// </summary>
public class MyVideoAdManager : MonoBehaviour {

	public GameObject WatchVideoButton;
	public MyFlurryManager FlurryManager;
	public GameObject MessageDialogBox;
	public MyPlayScreenManager PlayScreenManager;

	void Awake(){
		UIEventListener.Get(WatchVideoButton).onClick = WatchVideoButtonOnClick;
	}

	private void WatchVideoButtonOnClick(GameObject receivedGO){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		if(VideoPlayTimesToday() >= MyGameConstants.MAX_VIDEO_PLAY_PER_DAY){
			ShowMessage(Localization.Get("VideoLimit"));
			return;
		}
		FlurryManager.PlayVideo();
	}

	public void giveCoinsForPlayingVideo(){
		MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_WATCH_VIDEO);
		PlayScreenManager.RefreshCoinText();
		MyPlayerPrefsManager.saveVideoPlayTimes(VideoPlayTimesToday() + 1);
		MyPlayerPrefsManager.saveLastVideoDateTime(Today());
		ShowMessage(string.Format(Localization.Get("VideoCoins"), MyGameConstants.COIN_WATCH_VIDEO));
	}

	// flurry is the only video network in this project, so there is no other to try.
	public void ShowVideo_TryAnother(string failedAdNetwork){
		ShowMessage(Localization.Get("NoVideo"));
	}

	// A new day starts the count again.
	private int VideoPlayTimesToday(){
		if(!MyPlayerPrefsManager.loadLastVideoDateTime().Equals(Today())){
			return 0;
		}
		return MyPlayerPrefsManager.loadVideoPlayTimes();
	}

	private string Today(){
		return DateTime.Now.ToString("yyyy-MM-dd");
	}

	private void ShowMessage(string message){
		MyMessageDialogBoxManager messageDialogBoxManager = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
		messageDialogBoxManager.MessageText = message;
		messageDialogBoxManager.dialogBoxDelegate = null;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
	}
}
