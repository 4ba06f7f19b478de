// Stand-in of NGUI's widgets, event listener, grids and tools, written from what src/ calls.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Font trueTypeFont;
	public Material material;
	public FontStyle fontStyle;
	public int fontSize = 20;
}

public class UISprite : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

// A disabled button takes no tap.
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

// What a tap calls.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

// Lays the active children in rows of maxPerLine (0: one row).
public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 40f;
	public float cellHeight = 40f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			int column = maxPerLine > 0 ? i % maxPerLine : i, row = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, 0f);
			i++;
		}
	}
}

// Lays the active children in a row.
public class UITable : UIGrid { }

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}

	// Out of its parent at once, destroyed at the end of the frame.
	public static void Destroy(Object obj)
	{
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
