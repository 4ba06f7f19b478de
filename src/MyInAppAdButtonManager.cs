/*
 * Backs one entry in the in-app ad list. Setting appOrder, appName and appDescription writes into
 * the first, second and third UILabel found among the children, so the prefab's label order must
 * match these indexes. appURL is only stored for the click handler, and appIcon starts a download
 * that sets the child UITexture.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdButtonManager : MonoBehaviour {
	
	private string _order;
	public string appOrder	
    {
        get { return _order; }
        set 
        { 
			_order = value;
			gameObject.GetComponentsInChildren<UILabel>()[0].text = _order;
		}
    }
    
	private string _icon;
	public string appIcon	
    {
        get { return _icon; }
        set 
        { 
			_icon = value;
			// Each assignment starts a new download, and the last one to finish sets the texture.
			StartCoroutine(ChangeIcon());
		}
    }
    
	private string _name;
	public string appName	
    {
        get { return _name; }
        set 
        { 
			_name = value;
			gameObject.GetComponentsInChildren<UILabel>()[1].text = _name;
		}
    }
    
	private string _description;
	public string appDescription	
    {
        get { return _description; }
        set 
        { 
			_description = value;
			gameObject.GetComponentsInChildren<UILabel>()[2].text = _description;
		}
    }
    
	private string _url;
	public string appURL	
    {
        get { return _url; }
        set 
        { 
			_url = value;
		}
    }
    
    public UISprite checkImage;

	IEnumerator ChangeIcon () {
		string iconURL = "http://dratavan.com/icons/" + _icon;
		WWW www = new WWW(iconURL);
		yield return www;
		UITexture texture_icon = gameObject.GetComponentInChildren<UITexture>();
		
		texture_icon.mainTexture = www.texture;
	}
}
