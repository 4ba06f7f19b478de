// The host's part: prints what the screen shows and turns a tap on a name into that object's onClick.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Display
{
	// Each open screen or dialog box: its visible labels and images (<name>) row by row, top to bottom, and each tappable object's name in brackets.
	public static string Print()
	{
		var screen = new StringBuilder();
		foreach (Transform part in GameObject.Find("/UI Root/Camera").transform)
		{
			if (!part.gameObject.activeSelf) continue;
			screen.AppendLine("== " + part.name + " ==");
			// a later object lies on top of an earlier one at the same place (a tile on its slot)
			var items = new Dictionary<(float x, float y), string>();
			var named = new HashSet<GameObject>();
			foreach (GameObject go in Host.Tree(part.gameObject).Where(Visible))
			{
				UILabel label = go.GetComponent<UILabel>();
				UITexture image = go.GetComponent<UITexture>();
				UISprite sprite = go.GetComponent<UISprite>();
				GameObject tappable = Tappable(go) ? go : go.transform.parent != null && Tappable(go.transform.parent.gameObject) ? go.transform.parent.gameObject : null;
				string text;
				if (label != null && label.text.Length > 0) text = label.text + (tappable != null && named.Add(tappable) ? "[" + tappable.name + "]" : "");
				else if (tappable == go && !HasText(go)) text = "[" + go.name + "]";
				else if (image != null && image.mainTexture != null) text = "<" + System.IO.Path.GetFileName(image.mainTexture.name) + ">";
				else if (sprite != null && sprite.enabled) text = "<" + go.name + ">";
				else continue;
				Vector3 p = go.transform.position;
				items[((float)Math.Round(p.x), (float)Math.Round(p.y))] = text;
			}
			foreach (var row in items.GroupBy(i => i.Key.y).OrderByDescending(r => r.Key))
				screen.AppendLine(string.Join("  ", row.OrderBy(i => i.Key.x).Select(i => i.Value)));
		}
		return screen.ToString();
	}

	// A visible, active, enabled object by name or path; false when there is none.
	public static bool Tap(string name)
	{
		GameObject target = Host.Active().LastOrDefault(go => (go.name == name || Path(go).EndsWith("/" + name)) && Visible(go) && Tappable(go));
		if (target == null) return false;
		try
		{
			target.GetComponent<UIEventListener>().onClick(target);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
		return true;
	}

	private static bool Visible(GameObject go)
	{
		Vector3 scale = go.transform.lossyScale;
		return scale.x != 0 && scale.y != 0;
	}

	private static bool Tappable(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null && listener.onClick != null && (button == null || button.isEnabled);
	}

	private static bool HasText(GameObject go)
	{
		return go.GetComponentsInChildren<UILabel>().Any(l => l.text.Length > 0 && Visible(l.gameObject));
	}

	private static string Path(GameObject go)
	{
		return go.transform.parent == null ? "/" + go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}
}
