/*
 * Awake hooks the start screen's two buttons, so both must be assigned before the object first
 * activates. Each click plays the click sound and then asks the MyScreensLoader on GameManager to
 * open either the stage list or the more-apps screen.
 */
using UnityEngine;

public class MyStartScreenManager : MonoBehaviour {

	public GameObject PlayButton;
	public GameObject MoreAppsButton;

	void Awake(){
		UIEventListener.Get(PlayButton).onClick = PlayButtonOnClick;
		UIEventListener.Get(MoreAppsButton).onClick = MoreAppsButtonOnClick;
	}

	private void PlayButtonOnClick(GameObject receivedGO){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.ChooseStageScreen);
	}

	private void MoreAppsButtonOnClick(GameObject receivedGO){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.InAppAdScreen);
	}
}
