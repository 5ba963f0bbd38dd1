/*
 * References of the choice window, with no logic.
 */
using UnityEngine;

/// <summary>
/// Choice window of the refine screen.
/// </summary>
public class V_RefineChoose : MonoBehaviour {
	/// <summary>
	/// Only TabBtns has a size in code, 4, and only for a new component. TabLabels and TabSprites
	/// take their sizes from the prefab.
	/// </summary>
	public MVCEventTrigger[] TabBtns = new MVCEventTrigger[4];
	public UILabel[] TabLabels;
	public UISprite[] TabSprites;
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger ConfirmBtn;
	public UIGrid Grid;
	public Transform HeroItem;
	public Transform GoodItem;
	public UIScrollView ScrollView;
	public UILabel SelectNums;
	public UILabel SelectTips;
}
