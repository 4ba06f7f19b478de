/*
 * Drives a confirm dialog for hints. Setting HintType shows one of three hint icons, and TitleText
 * and MessageText push text into their labels. The OK and Cancel buttons close the dialog through
 * MyScreensLoader.GoBack, then report true or false to dialogBoxDelegate, which should be assigned
 * before the player can click.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour 
{	
	public UISprite SolveHintIcon;
	public UISprite ShowLetterHintIcon;
	public UISprite RemoveLetterHintIcon;
	
	private MyHintEnum _HintType;
	public MyHintEnum HintType	
    {
        get { return _HintType; }
        set 
        { 
			_HintType = value;
			
			// A value outside the three cases leaves all icons as they were.
			switch(_HintType){
				case MyHintEnum.HINT_SOLVE_QUESTION:
					SolveHintIcon.enabled = true;
					ShowLetterHintIcon.enabled = false;
					RemoveLetterHintIcon.enabled = false;
					
					break;
				case MyHintEnum.HINT_SHOW_LETTER:
					SolveHintIcon.enabled = false;
					ShowLetterHintIcon.enabled = true;
					RemoveLetterHintIcon.enabled = false;
				
					break;
				case MyHintEnum.HINT_REMOVE_LETTER:
					SolveHintIcon.enabled = false;
					ShowLetterHintIcon.enabled = false;
					RemoveLetterHintIcon.enabled = true;
					
					break;
			}
		}
    }
    
    public GameObject OkButton;
    public GameObject CancelButton;
    
    public UILabel UILabelTitle;
	private string _TitleText;
	public string TitleText	
    {
        get { return _TitleText; }
        set 
        { 
			_TitleText = value;
			UILabelTitle.text = _TitleText;
		}
    }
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
	
	/// <summary>
	/// Blocks clicks from Awake until OnEnable, and again after the first click, so each opening
	/// can be answered only once. The next enable clears it.
	/// </summary>
	private bool clickDisabled;
	
	public DialogBoxResultDelegate dialogBoxDelegate;
	
	private void Awake(){
		
		clickDisabled = true;
		
		if(OkButton != null){
			UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
		}
		
		if(CancelButton != null){
			UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
		}
	}
	
	// Use this for initialization
	void OnEnable () {
		clickDisabled = false;
	}
	
	/// <summary>
	/// GoBack is requested before the delegate runs, so the delegate acts after the dialog has been
	/// sent back.
	/// </summary>
	private void OkButtonOnClick (GameObject go) {
		if(clickDisabled){
			return;
		}
		clickDisabled = true;
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		if(dialogBoxDelegate != null){
			dialogBoxDelegate(true);
		}
	}
	
	private void CancelButtonOnClick (GameObject go) {
		if(clickDisabled){
			return;
		}
		clickDisabled = true;
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		if(dialogBoxDelegate != null){
			dialogBoxDelegate(false);
		}
	}
	
	/// <summary>
	/// Receives true for OK and false for Cancel.
	/// </summary>
	public delegate void DialogBoxResultDelegate(bool response);
}
