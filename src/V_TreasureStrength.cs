using UnityEngine;

/// <summary>
/// Treasure strengthening screen: the treasure, five slots for the treasures it eats, and the exp
/// they give.
/// </summary>
public class V_TreasureStrength : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger StrengthBtn;
	public MVCEventTrigger AutoAddBtn;
	public MVCEventTrigger[] AddBtns = new MVCEventTrigger[5];
	public UISprite[] AddIcons = new UISprite[5];
	public UILabel Name;
	public UILabel Quality;
	public UISprite Icon;
	public UISprite IconBg;
	public GameObject[] Stars;
	public UILabel CurStrengthLv;
	public UILabel NextStrengthLv;
	public UILabel Exp;
	public UILabel GetExp;
	public UILabel Bouns;
	public UILabel NextBouns;
	public Transform SuccessAnimator;
	public Transform SuccessPanleObj;
}
