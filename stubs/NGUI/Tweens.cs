// Stand-in of NGUI's tweens, written from what src/ calls: each runs in simulated time and ends on its target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BounceIn, BounceOut }
	public enum Style { Once }

	public Method method;
	public Style style;
	public float delay;
	public float duration;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private float beginTime;

	public void Play(bool forward) { enabled = true; }

	protected abstract void Sample(float factor);

	// Adds or reuses the tween on go and resets it; a duration of 0 applies at once.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.delay = 0f;
		tween.method = Method.Linear;
		tween.style = Style.Once;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		tween.beginTime = Time.time;
		tween.enabled = true;
		return tween;
	}

	protected T Started<T>() where T : UITweener
	{
		if (duration <= 0f) Update();
		return (T)this;
	}

	protected void Update()
	{
		float factor = duration > 0f ? (Time.time - beginTime - delay) / duration : 1f;
		if (factor < 0f) return;
		Sample(System.Math.Min(factor, 1f));
		if (factor < 1f) return;
		enabled = false;
		if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween.Started<TweenScale>();
	}
}

public class TweenAlpha : UITweener
{
	public float from, to, value = 1f;

	protected override void Sample(float factor) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		return tween.Started<TweenAlpha>();
	}
}

// Ends at the target's world position.
public class TweenTransform : UITweener
{
	public Vector3 from;
	public Transform to;

	protected override void Sample(float factor) { transform.position = Vector3.Lerp(from, to.position, factor); }

	public static TweenTransform Begin(GameObject go, float duration, Transform to)
	{
		TweenTransform tween = Begin<TweenTransform>(go, duration);
		tween.from = go.transform.position;
		tween.to = to;
		return tween.Started<TweenTransform>();
	}
}
