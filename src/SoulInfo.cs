/*
 * One soul slot of a hero. It shows the equipped soul, an empty slot to fill, or a lock, depending
 * on Index's level requirement and the user's level. Both buttons first record the hero and slot
 * in the M_Squad component found on the "C_Squad" object. The icon button then opens the soul info
 * popup and the add button the soul list. Awake binds the buttons and runs setShow, which reads
 * root.
 */
using UnityEngine;

public class SoulInfo : MonoBehaviour
{
	public UILabel 			SoulName;
	public UISprite			Icon;
	
	public UISprite 		IconBg;
	
	public UILabel			SoulLevel;
	
	public MVCEventTrigger	IconBtn;
	
	public MVCEventTrigger	AddBtn;
	
	public Goods			goodInfo;
	
	public MainCore 		root;
	
	public int 				Index;

	public Transform		LockT;
	
	public Transform		SoulT;
	
	public Transform		PlusIcon;

	/// <summary>
	/// What initData stored and on_IconBtn_click passes to the popup.
	/// </summary>
	private Goods			goodsInfo;

	private int				heroId;
	
	private void Awake(){
		IconBtn.onClick.Add(new EventDelegate(this,"on_IconBtn_click",new EventData(this,null)));
		AddBtn.onClick.Add(new EventDelegate(this,"on_AddBtn_click",new EventData(this,null)));
		
		setShow();
	}
	
	public void on_IconBtn_click(EventData e){
		GameObject.Find("C_Squad").GetComponent<M_Squad>().setOldSoulId(heroId, Index);
		C_SoulInfo curControler = new C_SoulInfo();
		this.root.MVCManagerInc.add_control("C_SoulInfo",curControler);
		curControler.Modeler.EquipSoulPopup();
		curControler.Modeler.getGoodsInfo(goodsInfo);
		curControler.Modeler.setInfoA();
	}
	
	public void on_AddBtn_click(EventData e){
		GameObject.Find("C_Squad").GetComponent<M_Squad>().setOldSoulId(heroId, Index);
		C_SoulList curControler = new C_SoulList();
		this.root.MVCManagerInc.add_control("C_SoulList",curControler);
	}
	
	public void initData(Goods good, string _heroId){
		goodsInfo = good;
		// int.Parse throws on a non-numeric hero id.
		heroId = int.Parse(_heroId);
		// Hero id "0" hides the soul and plus icon and disables the collider, leaving an inert
		// slot.
		if(_heroId == "0"){
			SoulT.active = false;
			PlusIcon.active = false;
			setColor(1);
			((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = false;
			return ;
		}
		if(goodsInfo != null){
			((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = false;
			SoulName.text = root.getTextColorByStars(good.getStars()) + good.getName();
			SoulLevel.text = good.getStrengthlevel().ToString();
			Icon.spriteName = good.getSmallIcon();
			setColor(good.getStars());
			PlusIcon.active = false;
			SoulT.active = true;
		}else{
			setColor(1);
			SoulT.active = false;
			PlusIcon.active = true;
			((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = true;
			int requireLevel = getRequireLevel();
			// An empty slot below its required level swaps the plus icon for the lock and turns
			// off the collider.
			if(root.UserInfo["level"].AsInt < requireLevel){
				PlusIcon.active = false;
				LockT.active = true;
				((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = false;
			}
		}
	}

	public void setShow(){
		int userLevel = root.UserInfo["level"].AsInt;
		int reqLevel = getRequireLevel();
		// reqLevel is 0 only for an Index outside 0 to 7; such slots keep their collider off.
		if(reqLevel != 0){
			if(userLevel >= reqLevel){
				LockT.active = false;
			}else{
				((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = false;
				PlusIcon.active = false;
			}
		}
		if(reqLevel == 0){
			((IconBg.transform.GetComponent("BoxCollider") as BoxCollider)).enabled = false;
		}
	}
	
	/// <summary>
	/// Maps slot Index to its required user level, for example Index 2 needs level 45.
	/// </summary>
	public int getRequireLevel(){
		int space = 0;
		switch(Index){
		case 0:
			space = 1;
			break;
		case 1:
			space = 40;
			break;
		case 2:
			space = 45;
			break;
		case 3:
			space = 50;
			break;
		case 4:
			space = 60;
			break;
		case 5:
			space = 70;
			break;
		case 6:
			space = 75;
			break;
		case 7:
			space = 80;
			break;
		}
		return space;
	}
	
	/// <summary>
	/// Stars 1 and 2 share one frame; any value outside 1 to 5 leaves the sprite unchanged.
	/// </summary>
	public void setColor(int _star){
		switch(_star){
		case 1:
			IconBg.spriteName = "zcard_0006_1";
			break;
		case 2:
			IconBg.spriteName = "zcard_0006_1";
			break;
		case 3:
			IconBg.spriteName = "zcard_0003_2";
			break;
		case 4:
			IconBg.spriteName = "zcard_0004_3";
			break;
		case 5:
			IconBg.spriteName = "zcard_0005_4";
			break;
		}
	}
}
