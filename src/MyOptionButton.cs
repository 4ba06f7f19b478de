using UnityEngine;

/// <summary>
/// One letter tile, named "2000+i". It moves between its back slot "3000+i" and the answer slots
/// "1000+i" by the name in destinationWhenMove.
/// </summary>
public class MyOptionButton : MonoBehaviour {

	public string id;
	public string text;
	public string destinationWhenMove;

	private MyOptionStatesEnum _state;
	public MyOptionStatesEnum state
	{
		get { return _state; }
		set
		{
			_state = value;
			// A removed letter hides.
			if(_state == MyOptionStatesEnum.HINT_REMOVE_LETTER){
				TweenScale.Begin(gameObject, 0.15f, new Vector3(0f,0f,0f));
			}
		}
	}

	public bool isSELECTED(){
		return state == MyOptionStatesEnum.SELECTED;
	}

	public bool isNONSELECTED(){
		return state == MyOptionStatesEnum.NONSELECTED;
	}

	/// <summary>
	/// Leaves the tile hidden, ready to pop in.
	/// </summary>
	public void reset(){
		TweenScale.Begin(gameObject, 0f, new Vector3(0f,0f,0f));
	}

	public void Popup(float duration, float delay){
		TweenScale tween = TweenScale.Begin(gameObject, duration, new Vector3(1f,1f,1f));
		tween.delay = delay;
	}

	/// <summary>
	/// Shows the tile and moves it onto the object named destinationWhenMove.
	/// </summary>
	public void Move(float duration){
		TweenScale.Begin(gameObject, 0f, new Vector3(1f,1f,1f));
		TweenTransform.Begin(gameObject, duration, GameObject.Find(destinationWhenMove).transform);
	}
}
