/*
 * Fills the in-app ad screen with buttons built from a server list. On each enable, and on resume
 * from pause, it clears the grid, checks reachability, then posts the platform and language and
 * waits for the reply. showAd turns the reply into one button per four fields, and clicking a
 * button opens its stored URL.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdManager : MonoBehaviour {
	
	public GameObject LblAdOrder_Prefab;
	public GameObject lbl_verifyInternet;
	public GameObject lbl_loading;
	public GameObject BackButton;
	
	void Awake () {
		if(BackButton != null){
			UIEventListener.Get(BackButton).onClick = BackButtonOnClick;
		}
	}
	
	void OnEnable () 
	{	
		DestroyInAppAdButtons();
		// a load still running from before (the app resumed during it) would add its buttons too
		StopAllCoroutines();
		
		if(IsThereInternetConnection()){
			lbl_verifyInternet.SetActive(false);
			lbl_loading.SetActive(true);
			StartCoroutine(loadAdsNew());
		}
		else{
			lbl_verifyInternet.SetActive(true);
			lbl_loading.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resuming reruns the whole enable sequence, so the list is cleared and downloaded again.
	/// </summary>
	void OnApplicationPause(bool pause){
		if (!pause)
			OnEnable();
	}
	
	private void DestroyInAppAdButtons(){
		
		GameObject GridAdOrder = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		// The loop ends only if each destroy takes child 0 out of the grid at once, so that
		// childCount drops on every pass.
		while(GridAdOrder.transform.childCount > 0){
			NGUITools.Destroy(GridAdOrder.transform.GetChild(0).gameObject);
		}
		GridAdOrder.GetComponent<UIGrid>().Reposition();
	}
	
	private void BackButtonOnClick (GameObject receivedObj) {
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
	}
	
	IEnumerator loadAdsNew () {
		WWWForm form = new WWWForm(); //here you create a new form connection
		form.AddField( "platform", MyGameConstants.IN_APP_AD_PLATFORM );
		form.AddField( "language", Localization.language);
		WWW InAppAdData = new WWW(MyGameConstants.IN_APP_AD_URL, form);
		yield return InAppAdData;
		lbl_loading.SetActive(false);
		
		// On any request error, the internet warning is shown in place of the list and no buttons
		// are created.
		if(InAppAdData.error != null)
		{
			Debug.Log(InAppAdData.error);
			lbl_verifyInternet.SetActive(true);
		}
		else
		{
			showAd(InAppAdData.text);
		}
	}
	
	void showAd(string adString){
		GameObject GridAdOrder = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview/Grid");
		
		
		// The reply is a flat list of name, description, icon and URL, repeated per app and
		// separated by |.
		string[] adOrdersSplitted = adString.Split('|');
		
		// Integer division drops a trailing partial group. For example, 9 fields give 2 buttons
		// and the ninth field is ignored, and an empty reply splits into 1 field and gives no
		// buttons.
		int countAdOrder = adOrdersSplitted.Length/4;
		GameObject adButton;
		MyInAppAdButtonManager adButtonManager;
		for(int i=0; i<countAdOrder; i++){
			adButton = NGUITools.AddChild(GridAdOrder, LblAdOrder_Prefab);
			adButton.name = (MyGameConstants.PREFIX_IP_APP_AD_ID + i).ToString(); // I name GO with a prefix + order number, so I can identify later
			
			adButtonManager = adButton.GetComponent<MyInAppAdButtonManager>();
			adButtonManager.appOrder 				= (i+1).ToString();
			
			adButtonManager.appName 				= adOrdersSplitted[4*i];
			// <br> markers in the description become line breaks for the label.
			adButtonManager.appDescription		= adOrdersSplitted[4*i + 1].Replace("<br>","\n");
			adButtonManager.appIcon 				= adOrdersSplitted[4*i + 2];
			adButtonManager.appURL 				= adOrdersSplitted[4*i + 3];
			
			
			
			UIEventListener.Get(adButton).onClick = AdButtonOnClick;
		}
		GridAdOrder.GetComponent<UIGrid>().Reposition();
		
		GameObject ScrollBar = GameObject.Find("/UI Root/Camera/InAppAdScreen/Scrollview");
		// Resets the scroll bar to its start for the new list.
		ScrollBar.GetComponent<UIScrollBar>().value = 0;
	}
	
	private void AdButtonOnClick (GameObject ReceivedGO) {
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		Application.OpenURL(ReceivedGO.GetComponent<MyInAppAdButtonManager>().appURL);
	}
	
	private bool IsThereInternetConnection(){
		if (Application.internetReachability != NetworkReachability.NotReachable){
			// If any connection is available
			return true;
		}
		return false;
	}
}
