/*
 * Drives the equipment wash panel. It sends wash requests (13-5) with a chosen mode and count, and
 * replace requests (13-6) that accept the pending result. The toggles set washType, and the button
 * pressed sets btnType. intiBtnMenu switches the buttons between wash mode (three count buttons)
 * and replace mode (Cancel, Replace and only the last-used count button, centred). setInfo picks
 * the mode from the item's stored wash data, and each server reply switches it again.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
public class M_EquipWash : ModelBase
{
	public C_EquipWash Controler;
	public V_EquipWash Viewer;
	
	private string backId;
	private int markTag;
	private string parentName;
	/// <summary>
	/// Stays null until a toggle change event fires, so a wash sent before that has no mode.
	/// </summary>
	private string washType;
	/// <summary>
	/// Remembers the last count pressed ("1", "5" or "10") so replace mode shows only that button.
	/// </summary>
	private string btnType = "1";

	public M_EquipWash ()
	{
		
	}

	public void init()
	{

		EventCenter.instance().asyn_add( this, "Php_13_5");
		EventCenter.instance().asyn_add( this, "Php_13_6");
		
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.WashBtn.onClick.Add (new EventDelegate (this, "on_wash_click", new EventData (this, "1")));
		Viewer.WashBtn5.onClick.Add (new EventDelegate (this, "on_wash_click", new EventData (this, "5")));
		Viewer.WashBtn10.onClick.Add (new EventDelegate (this, "on_wash_click", new EventData (this, "10")));
		Viewer.CancelBtn.onClick.Add (new EventDelegate (this, "on_cancel_click", new EventData (this, null)));
		Viewer.ReplaceBtn.onClick.Add (new EventDelegate (this, "on_replace_click", new EventData (this, null)));
		for(int i=0;i<3;i++){
			Viewer.ToggleArr[i].onChange.Add (new EventDelegate (this, "on_change_click", null));
		}
	}

	public void on_close_click(EventData e)
	{
		// Tag 2 returns to the squad, tag 1 to the equipment bag with person info; other tags only
		// close this panel.
		if( markTag == 2 ) {
			_root.MVCManagerInc.add_control ("C_Squad", null);
		} else if ( markTag == 1 ) {
			_root.MVCManagerInc.add_control ("C_EquipBag", null);
			_root.MVCManagerInc.add_control ("C_PeopleInfo", null);
		}
		_root.MVCManagerInc.del_control ("C_EquipWash");
	}

	public void on_change_click(EventData e)
	{
		// The loop goes through all three toggles, so the last one switched on decides the mode;
		// for example, toggle index 2 gives "3".
		for (int i = 0; i < 3; i++) {
			if (Viewer.ToggleArr[i].value) {
				washType = (i+1).ToString();
			}
		}
	}

	private void on_wash_click(EventData e){
		JSONNode data = new JSONClass ();
		data ["code"] = "13-5";
		data ["data"] = new JSONClass ();
		data ["data"] ["user_item_id"] = backId;
		data ["data"] ["mode"] = washType;
		btnType = e.Name;
		data ["data"] ["count"] = btnType;
		_root.NetProxyInc.send_to_socket_php( data );
	}
	
	private void on_replace_click (){
		JSONNode data = new JSONClass ();
		data ["code"] = "13-6";
		data ["data"] = new JSONClass ();
		data ["data"] ["user_item_id"] = backId;
		_root.NetProxyInc.send_to_socket_php( data );
	}

	private void on_cancel_click (){
		SceneConfig.instance().show_systemTips( "暂未实现，敬请期待！" );
	}

	public void setInfo (Goods good, int _markTag)
	{
		backId = good.getBackId ();
		markTag = _markTag;
		Viewer.Name.text = _root.getTextColorByStars (good.getStars ()) + good.getName ();
		Viewer.Name2.text = _root.getTextColorByStars (good.getStars ()) + good.getName ();
		Viewer.StrengthLv.text = good.getStrengthlevel ().ToString ();
		Viewer.Quality.text = good.getQuality ().ToString ();
		Viewer.IconBg.color = HeroUtil.bgColor(good.getStars());
		Viewer.Icon.mainTexture = SceneConfig.instance().LoadTexture("Equip/" + good.getBigIcon());
		
		refreshUserInfo ();
		
		
		bool isReplace = false;
		// Each wash row's third field is checked; any value above 0 means a washed result is
		// waiting, so replace mode is shown.
		if ( "" != good.getWashdata().ToString() ) {
			string[][] washArr = StringUtil.str2Array((string)good.getWashdata());
			for ( int i = 0; i < washArr.Length; i++ ) {
				if ( 0 < int.Parse( washArr[i][2] )) {
					isReplace = true;
				}
			}
		}

		if (isReplace) {
			intiBtnMenu(btnType, true);
		} else {
			intiBtnMenu(btnType, false);		
		}
		
	}

	private void refreshUserInfo (){
		List<Goods> items = _root.BagDataInc.getGoodsByItemId ( 60007 );
		// Only the first bag stack of that item id is counted.
		if (items.Count > 0) {
			Viewer.WashStoneNum.text = "X" + items[0].getCount();
		}else{
			Viewer.WashStoneNum.text = "X 0";
		}
		
		Viewer.RoleName.text = (string)_root.UserInfo ["nickname"];
		Viewer.RoleLevel.text = (string)_root.UserInfo ["level"];
		Viewer.VipLevel.text = (string)_root.UserInfo["vip"];
		Viewer.Coin.text = (string)_root.UserInfo ["copper"];
		Viewer.Gold.text = (string)_root.UserInfo ["gold"];
	}

	//替换推送
	private void Php_13_6 (EventData _v)
	{
		int code = ( _v.Data as JSONNode ) ["code"].AsInt;
		if (code == 0) {
			JSONNode datas = (_v.Data as JSONNode) ["content"];
			_root.BagDataInc.analyseArrayDatas(datas["itemlist"] as JSONArray);
			
			// After replacing, the panel goes back to wash mode with all three count buttons.
			intiBtnMenu( btnType, false );
			SceneConfig.instance().show_systemTips( "替换成功！" );
		}
	}
	
	//洗练推送
	private void Php_13_5 (EventData _v)
	{
		int code = ( _v.Data as JSONNode ) ["code"].AsInt;
		if (code == 0) {
			JSONNode datas = (_v.Data as JSONNode) ["content"];
			_root.BagDataInc.analyseArrayDatas(datas["itemlist"] as JSONArray);
			
			_root.RefreshPurse(datas ["purse"]);
			refreshUserInfo ();
			
			// A successful wash leaves a result to accept, so the panel enters replace mode
			// showing the button just used.
			intiBtnMenu(btnType, true);
			SceneConfig.instance().show_systemTips( "洗练成功！" );
			
		}
	}

	private void intiBtnMenu (string btnType, bool replace){
		if (replace) {
			Viewer.CancelBtn.gameObject.SetActive(true);
			Viewer.ReplaceBtn.gameObject.SetActive(true);
			Viewer.WashBtn.gameObject.SetActive( false );
			Viewer.WashBtn5.gameObject.SetActive( false );
			Viewer.WashBtn10.gameObject.SetActive( false );
			// All count buttons are hidden first, then only the one matching btnType is shown at
			// the centre slot; an unknown value leaves none visible.
			switch (btnType) {
			case "1":
				Viewer.WashBtn.gameObject.SetActive( true );
				Viewer.WashBtn.transform.localPosition = new Vector3(0, -265, 0);
				break;
			case "5":
				Viewer.WashBtn5.gameObject.SetActive( true );
				Viewer.WashBtn5.transform.localPosition = new Vector3(0, -265, 0);
				break;
			case "10":
				Viewer.WashBtn10.gameObject.SetActive( true );
				Viewer.WashBtn10.transform.localPosition = new Vector3(0, -265, 0);
				break;
			}
		} else {
			Viewer.CancelBtn.gameObject.SetActive (false);
			Viewer.ReplaceBtn.gameObject.SetActive (false);
			
			Viewer.WashBtn.gameObject.SetActive( true );
			Viewer.WashBtn5.gameObject.SetActive( true );
			Viewer.WashBtn10.gameObject.SetActive( true );
			// Wash mode spreads the three count buttons 200 units apart around the centre.
			Viewer.WashBtn.transform.localPosition = new Vector3(-200, -265, 0);
			Viewer.WashBtn5.transform.localPosition = new Vector3(0, -265, 0);
			Viewer.WashBtn10.transform.localPosition = new Vector3(200, -265, 0);
		}
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove( this, "Php_13_5");
		EventCenter.instance().remove( this, "Php_13_6");
		SceneConfig.instance ().ReleaseTexture ();
	}
	
}
