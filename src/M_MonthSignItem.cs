/*
 * Models one day cell of the sign-in grid. init resolves the reward's name, icon, stars and text
 * from its id (fixed ids 0 to 7, otherwise an sg_item database row), fills the view and derives
 * getState by comparing its day with currentDay. on_click packs these values into JSON and sends
 * them to C_MonthSign through the MVC manager, choosing the target method by getState.
 * refreshState lets the parent redraw the cell after a claim.
 */
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;
using SimpleJSON;

public class M_MonthSignItem : ModelBase {
	public C_MonthSignItem Controler;
	
	public V_MonthSignItem Viewer;
	/// <summary>
	/// 领取状态
	/// 1:已领取
	/// 2:可以领取
	/// 3:其他
	/// 4:vip可领取
	/// 5:不可领取
	/// </summary>
	private int getState;
	private string icon = "jiu";
	private string name;
	private string num;
	private string day;
	private string vip;
	private string iconBorder;
	private string stars;
	private string introduction;
	private int atlas;
	private string vipState;
	
	/// <summary>
	/// Must run after Build so that Viewer is set; setItemInfo runs first because the name, border
	/// and icon below use what it fills in.
	/// </summary>
	public void init(string _id,int _num,int _vip,string _state,int _day,int _currentDay,string _isCanGet,string _vipState){
		Viewer.Button.onClick.Add( new EventDelegate(this,"on_click",new EventData(this)));
		setItemInfo (_id);
		vipState = _vipState;
		num = _num + "";
		day = _day + "";
		vip = _vip+"";
		Viewer.Num.text = _num+"";
		Viewer.IconBorder.spriteName=iconBorder;
		if (_vip == 0) {
			Viewer.VIPObj.SetActive (false);
		} else {
			Viewer.VIPObj.SetActive(true);
			Viewer.VIPLevel.text="V"+_vip+"双倍";
		}
		if (_state == "false") {
			Viewer.Name.color=Color.grey;
			Viewer.Name.text = name;
		} else {
			// Claimable names get a prefix from getTextColorByStars, so stars must hold a number
			// here.
			Viewer.Name.text=_root.getTextColorByStars(int.Parse(stars))+name;
		}
		// Example with currentDay 6: day 6 gets state 2, 4 or 3 from _state and _vipState, days 1
		// to 5 get 1, and days from 7 on get 5.
		if (_day == _currentDay) {
			if( _state=="true"){
				getState=2;//可以领取
			}else if(_vipState=="true"){
				getState=4;
			}else{
				getState=3;
			}
		} else if (_day < _currentDay) {
			getState=1;//已领取
		} else {
			getState=5;//不可以领取
		}
		setIcon ();
		setIconState();
		
		
	}
	
	private void on_click(){
		JSONNode jsonData = new JSONClass ();
		jsonData ["name"] = name;
		jsonData ["num"] = num;
		jsonData ["instruction"] = introduction;
		jsonData ["day"] = day;
		jsonData ["vip"] = vip;
		jsonData ["iconBorder"] = iconBorder;
		jsonData ["icon"] = icon;
		jsonData ["atlas"] = atlas.ToString () ;
		// States 1 and 3 open nothing.
		switch (getState) {
		case 1:
			break;
		case 2:
			jsonData ["getState"] = "2";
			_root.MVCManagerInc.send("C_MonthSign", "showInstructionPanel", jsonData);
			break;
		case 3:
			break;
		case 4:
			jsonData ["getState"] = "4";
			_root.MVCManagerInc.send("C_MonthSign", "showRewardTips", jsonData);
			break;
		case 5:
			jsonData ["getState"] = "5";
			_root.MVCManagerInc.send("C_MonthSign", "showInstructionPanel", jsonData);
			break;
		}
	}
	public void Destroy(){
	}

	private void setIcon(){
		if (atlas == 0) {
			Viewer.Icon.atlas= Viewer.Atlas [0];
		} else {
			Viewer.Icon.atlas = Viewer.Atlas [1];
		}
		Viewer.Icon.spriteName= icon;
	}
	private void setIconState(){
		switch (getState) {
		case 1:
			// States 1 and 3 share the collected look, 2 and 4 only show the highlight, and 5
			// keeps the look as built.
			Viewer.IconBg.color = Color.blue;
			Viewer.HightBg.gameObject.SetActive(false);
			Viewer.HasGet.gameObject.SetActive(true);
			break;
		case 2:
			Viewer.HightBg.gameObject.SetActive(true);
			break;
		case 3:
			Viewer.IconBg.color = Color.blue;
			Viewer.HightBg.gameObject.SetActive(false);
			Viewer.HasGet.gameObject.SetActive(true);
			break;
		case 4:
			Viewer.HightBg.gameObject.SetActive(true);
			break;
		case 5:
			break;
		}
	}

	private void setItemInfo(string _id){
		if (_id == "0") {
			name="金币";
			stars="2";
			icon= "yinbi_da";
			introduction = "多种途径获得，强化时需要消耗";
		}else if (_id == "7") {
			name="声望";
			icon= "shengwang";
			stars="3";
			introduction = "竞技场等可获得，可在竞技场中兑换装备、精灵等等";
		} else if (_id == "2") {
			name = "经验";
			icon = "exp";
			introduction = "经验用于提升人物的等级";
			stars="2";
		} else if (_id == "4") {
			name = "核心";
			icon = "hunyu";
			introduction = "炼化精灵可获得，用于神秘商店的货币";
			stars="3";
		}else if (_id == "1") {
			name="钻石";
			icon= "jinbi_da";
			introduction = "通过充值或活动获得，用于抽卡及各种消耗活动";
			stars="5";
		} else if (_id == "3") {
			name = "徽章";
			icon = "jianghun";
			introduction = "副本、占星等活动可获得，用于提升精灵强化等级";
			stars="2";
		}else if (_id == "5") {
			name = "体力";
			icon = "tili_zhong";
			introduction = "参加各种副本战斗需要消耗体力";
			stars="2";
		}else if (_id == "6") {
			name = "耐力";
			icon = "naili_zhong";
			introduction = "耐力，夺宝功能中夺取其他玩家宝物时的消耗";
			stars="2";
		} else {
			long itemId;
			long.TryParse (_id, out itemId);
			// Any other id is parsed as a long, where a failed parse gives 0, and looked up in
			// sg_item; if several rows match, the last one's values remain.
			string sql = "SELECT * FROM sg_item WHERE id=" + itemId;
			SQLiteQuery qr = new SQLiteQuery (_root.ConnDBInc.DB, sql);
			int i = 0;
			while (qr.Step()) {
				name = qr.GetString ("name");
				icon = qr.GetString ("icon1");
				stars = qr.GetInteger ("stars") + "";
				introduction = qr.GetString ("intro");
				int _type = qr.GetInteger ("type");
				// Items of type 7 use the second atlas.
				atlas = _type == 7 ? 1 : 0;
				i++;
			}
		}


		// The border sprite is props_ plus the star count, with anything below 3 mapped to
		// props_2; for example, 5 stars give props_5.
		iconBorder= "props_"+(int.Parse(stars)<3?2:int.Parse(stars));
	}
	/// <summary>
	/// Called by M_MonthSign for today's cell: sets state 4 when vipState is "true", otherwise 3,
	/// then redraws the look.
	/// </summary>
	public void refreshState(string vipState){
		//页面显示刷新
		if (vipState=="true") {
			getState = 4;
		} else {
			getState = 3;
		}
		setIconState ();

	}
}
