/*
 * Forces the Korean message font on a UILabel on every enable or relocalization and applies the
 * Bold setting. It raises the label by fontSize × FONT_MESSAGE_KOREAN_Y_CHANGE above the y stored
 * in Awake, so repeated calls set the same position rather than stacking offsets.
 */
using UnityEngine;

public class MyLabel_Font_Message_Only_Korean : MonoBehaviour
{
	public bool Bold;
	
	private float initialY;
	
	private void Awake () {
		initialY = gameObject.transform.localPosition.y;
	}
	
	// Use this for initialization
	void OnEnable () {
		UILabel theLabel = gameObject.GetComponent<UILabel>();
		
		
		Font ft = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN, typeof(Font)) as Font;
		Material mt = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN + "/Font Material", typeof(Material)) as Material;
		theLabel.trueTypeFont = ft;
		theLabel.material = mt;
		
		if(Bold){
			theLabel.fontStyle = FontStyle.Bold;
		}
		else{
			theLabel.fontStyle = FontStyle.Normal;
		}
		
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, initialY + theLabel.fontSize*MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE);
		
	}
	
	void OnLocalize () {
		OnEnable();
	}
}
