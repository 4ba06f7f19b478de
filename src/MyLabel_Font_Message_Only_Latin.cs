/*
 * Forces the Latin message font and material on a UILabel each time it is enabled or relocalized,
 * setting Bold or Normal style. Unlike the Korean variants, it leaves the position alone.
 */
using UnityEngine;

public class MyLabel_Font_Message_Only_Latin : MonoBehaviour
{
	public bool Bold;
	
	// Use this for initialization
	void OnEnable () {
		UILabel theLabel = gameObject.GetComponent<UILabel>();
		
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
		
	}
	
	void OnLocalize () {
		OnEnable();
	}
}
