using UnityEngine;

/// <summary>
/// A message with an OK button. OK closes the dialog box, then calls dialogBoxDelegate when set.
/// </summary>
public class MyMessageDialogBoxManager : MonoBehaviour 
{
	public GameObject OkButton;

	public UILabel UILabelMessage;
	private string _MessageText;
	public string MessageText	
	{
		get { return _MessageText; }
		set 
		{ 
			_MessageText = value;
			UILabelMessage.text = _MessageText;
		}
	}

	public DialogBoxDelegate dialogBoxDelegate;

	private void Awake(){
		UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
	}

	private void OkButtonOnClick (GameObject go) {
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		if(dialogBoxDelegate != null){
			dialogBoxDelegate();
		}
	}

	public delegate void DialogBoxDelegate();
}
