using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one screen at a time under "/UI Root/Camera", and dialog boxes above it. The current
/// screen stays active under its dialog boxes, because the hint flows need its state.
/// </summary>
public class MyScreensLoader : MonoBehaviour {

	// While true, GoBack does nothing, so a running sequence can't be left half done.
	[HideInInspector]
	public bool IsBusyCurrentScreenByScreen;

	private List<MyScreensEnum> screensHistory = new List<MyScreensEnum>();
	private List<MyScreensEnum> openDialogBoxes = new List<MyScreensEnum>();

	void Update(){
		// Android's back key
		if(Input.GetKeyDown(KeyCode.Escape)){
			GoBack();
		}
	}

	public void StartInterface(){
		OpenSpecificScreen(MyScreensEnum.StartScreen);
	}

	/// <summary>
	/// Closes the open dialog boxes and hides the current screen. A screen already in the history
	/// is gone back to, dropping what was opened after it; any other is pushed.
	/// </summary>
	public void OpenSpecificScreen(MyScreensEnum screen){
		while(openDialogBoxes.Count > 0){
			CloseTopDialogBox();
		}
		if(screensHistory.Count > 0){
			GetScreen(screensHistory[screensHistory.Count - 1]).SetActive(false);
		}

		int index = screensHistory.IndexOf(screen);
		if(index >= 0){
			screensHistory.RemoveRange(index + 1, screensHistory.Count - index - 1);
		}else{
			screensHistory.Add(screen);
		}
		GetScreen(screen).SetActive(true);
		CountForInterstitial();
	}

	public void OpenDialogBox(MyScreensEnum dialogBox){
		openDialogBoxes.Add(dialogBox);
		GetScreen(dialogBox).SetActive(true);
		CountForInterstitial();
	}

	/// <summary>
	/// Closes the top dialog box, else returns to the previous screen.
	/// </summary>
	public void GoBack(){
		if(IsBusyCurrentScreenByScreen) return;

		if(openDialogBoxes.Count > 0){
			CloseTopDialogBox();
		}else if(screensHistory.Count > 1){
			GetScreen(screensHistory[screensHistory.Count - 1]).SetActive(false);
			screensHistory.RemoveAt(screensHistory.Count - 1);
			GetScreen(screensHistory[screensHistory.Count - 1]).SetActive(true);
		}
	}

	private void CloseTopDialogBox(){
		GetScreen(openDialogBoxes[openDialogBoxes.Count - 1]).SetActive(false);
		openDialogBoxes.RemoveAt(openDialogBoxes.Count - 1);
	}

	private GameObject GetScreen(MyScreensEnum screen){
		return GameObject.Find("/UI Root/Camera").transform.Find(screen.ToString()).gameObject;
	}

	/// <summary>
	/// Every screen or dialog box opened counts; at ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL the count
	/// restarts and an interstitial is shown.
	/// </summary>
	private void CountForInterstitial(){
		int count = MyPlayerPrefsManager.loadCountForInterstitial() + 1;
		if(count >= MyGameConstants.ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL){
			count = 0;
			GameObject.Find("AdNetworkSelectManager").GetComponent<MyAdNetworkSelectManager>().ShowInterstitial();
		}
		MyPlayerPrefsManager.saveCountForInterstitial(count);
	}
}
