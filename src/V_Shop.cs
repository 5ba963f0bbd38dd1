/*
 * Main shop screen parts: currency labels, tab buttons with their backgrounds, and a scrolling
 * grid with prop and gift item transforms. The card-draw panels and the buy-gift confirmation
 * panel have their own fields.
 */
using UnityEngine;

public class V_Shop:MonoBehaviour
{
	public UIScrollView Scrollview;
	public UIGrid Grid;
	
	public UILabel Power;
	public UILabel Copper;
	public UILabel Gold;
	
	public UISprite[] BtnsBg;
	public UIButton[] BtnsButton;
	public MVCEventTrigger[] Btns;
	
	public MVCEventTrigger RechargeBtn;
	public MVCEventTrigger BuyPreviewBtn;
	
	public GameObject CardObj;
	public GameObject CardObj1;

	public Transform PropItem;
	public Transform GiftItem;
	
	public GameObject GodCardObj;
	
	public GameObject BuyGiftObj;
	public UILabel RedTips1;
	public UILabel RedTips2;


	/// <summary>
	/// God-card panel: one and ten draw triggers with price labels, a count label, a free marker
	/// and a close trigger.
	/// </summary>
	public MVCEventTrigger[] CardBtns;
	public UILabel FirstCardTips;
	public UILabel MidCardPrice;
	public UILabel MidCardTips;
	public UILabel GodCardPrice;
	public UILabel GodCardTips;
	public MVCEventTrigger GodCardClose;
	public MVCEventTrigger OneGodCard;
	public MVCEventTrigger TenGodCard;
	public UILabel GodNums;
	public UILabel OneGodPrice;
	public UILabel TenGodPrice;
	public GameObject GodFreeObj;

	//购买道具赠送
	public Transform BuyPropItem;
	public Transform BuyPropItemParent;
	public MVCEventTrigger BuyGiftClose;
	public MVCEventTrigger GiftConfirmBtn;
	public MVCEventTrigger GiftCancelBtn;
	public UILabel GiftName;
	public UILabel GiftIntro;
	public UILabel GiftPrice;
	public UILabel GiftVip;
}
