using UnityEngine;

/// <summary>
/// An effect: the number or word it shows (damage, skill name), its animation, and the cut-in's
/// portrait and skill icon.
/// </summary>
public class V_FightFx : MonoBehaviour {
	public UILabel Blood;
	public Animation Ani;
	public SpriteRenderer Head;
	public UISprite Icon;
}
