/*
 * Switches a UILabel between a Korean and a Latin message font whenever it is enabled or
 * relocalized, and for Korean raises it by an amount proportional to font size. The offset is
 * always computed from the y captured in Awake, so repeated switches never accumulate. For
 * example, a size 30 Korean label sits at initialY + 2.1, and switching back to Latin returns it
 * to initialY.
 */
using UnityEngine;

public class MyLabel_Font_Message : MonoBehaviour
{
	public bool Bold;
	
	private float initialY;
	
	private void Awake () {
		initialY = gameObject.GetComponent<UILabel>().transform.localPosition.y;
	}
	
	// Use this for initialization
	void OnEnable () {
		UILabel theLabel = gameObject.GetComponent<UILabel>();
		
		if(Localization.language.Equals("Korean")){
			Font ft = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN, typeof(Font)) as Font;
			// The material is loaded from the Font Material entry under the font's Resources path.
			Material mt = Resources.Load(MyGameConstants.FONT_MESSAGE_KOREAN + "/Font Material", typeof(Material)) as Material;
			theLabel.trueTypeFont = ft;
			theLabel.material = mt;
			
			if(Bold){
				theLabel.fontStyle = FontStyle.Bold;
			}
			else{
				theLabel.fontStyle = FontStyle.Normal;
			}
			
			theLabel.transform.localPosition = new Vector3(theLabel.transform.localPosition.x, initialY + theLabel.fontSize*MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE);
		}
		else{
			Font ft = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN, typeof(Font)) as Font;
			Material mt = Resources.Load(MyGameConstants.FONT_MESSAGE_LATIN + "/Font Material", typeof(Material)) as Material;
			theLabel.trueTypeFont = ft;
			theLabel.material = mt;
			
			if(Bold){
				theLabel.fontStyle = FontStyle.Bold;
			}
			else{
				theLabel.fontStyle = FontStyle.Normal;
			}
			theLabel.transform.localPosition = new Vector3(theLabel.transform.localPosition.x, initialY);
		}
	}
	
	void OnLocalize () {
		OnEnable();
	}
}
