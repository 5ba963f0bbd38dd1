/*
 * References for one food cell: click trigger, icon, frame, count and bonus labels.
 */
using UnityEngine;

public class V_PetFoodsItem : MonoBehaviour {
	public MVCEventTrigger	IconBtn;
	public UISprite			Icon;
	public UISprite			IconBg;
	public UILabel			Nums;
	public UILabel			PlusNum;
}
