using UnityEngine;

/// <summary>
/// One flying dragon on the mineral map.
/// </summary>
public class V_DragonItem : MonoBehaviour {
	public MVCEventTrigger button;
	public TweenPosition tween;
	public UISprite mine;
	public new UILabel name;
	public UISprite help1;
	public UISprite help2;
	public UISprite help3;
	public UILabel Flytime;
}
