/*
 * Drives the main scene's buttons and red notification dots. init binds the buttons to their
 * handlers, subscribes redTipsInfo to the event of the same name, shows the player-info online
 * button and paints the dots once; Destroy undoes the subscription and hides that button. Most
 * handlers follow one path: a false flag in _root.Modules shows a maintenance tip and stops,
 * checkSystemOpen may then gate the feature, and on success the matching MVCConfig entry is
 * opened, often followed by a checkNextNode event and hiding the button's dot. Dot state comes
 * from the shared _root.RedModeulesInfo counts, which some handlers reset to zero.
 */
using UnityEngine;
using SimpleJSON;

public class M_MainScene : ModelBase {
	public V_MainScene Viewer;					// 视图
	public C_MainScene Controler;				// 控制器
	/// <summary>
	/// Handlers are bound by method-name string, so renaming an on_..._click method must be matched
	/// in its string here.
	/// </summary>
	public void init () {
		Viewer.GeneralsBtn.onClick.Add(new EventDelegate(this,"on_GeneralsBtn_click",new EventData(this, null)));
		Viewer.EquipBagBtn.onClick.Add(new EventDelegate(this,"on_EquipBagBtn_click",new EventData(this, null)));
		Viewer.SignInBtn.onClick.Add(new EventDelegate(this,"on_SignInBtn_click",new EventData(this, null)));
		Viewer.LoginDayBtn.onClick.Add(new EventDelegate(this,"on_LoginDayBtn_click",new EventData(this, null)));
		Viewer.LevelGiftBtn.onClick.Add(new EventDelegate(this,"on_LevelGiftBtn_click",new EventData(this, null)));
		Viewer.RefineBtn.onClick.Add(new EventDelegate(this,"on_RefineBtn_click",new EventData(this, null)));
		Viewer.MailBtn.onClick.Add(new EventDelegate(this,"on_MailBtn_click",new EventData(this, null)));
		Viewer.ChatBtn.onClick.Add(new EventDelegate(this,"on_ChatBtn_click",new EventData(this, null)));
		Viewer.MenuBtn.onClick.Add(new EventDelegate(this,"on_MenuBtn_click",new EventData(this, null)));
		Viewer.FriendBtn.onClick.Add(new EventDelegate(this,"on_FriendBtn_click",new EventData(this, null)));
		Viewer.DestinyBtn.onClick.Add(new EventDelegate(this,"on_DestinyBtn_click",new EventData(this, null)));
		Viewer.GuildBtn.onClick.Add(new EventDelegate(this,"on_GuildBtn_click",new EventData(this, null)));
		Viewer.TaskBtn.onClick.Add(new EventDelegate(this,"on_TaskBtn_click",new EventData(this, null)));
		Viewer.FamousGeneralBtn.onClick.Add( new EventDelegate(this, "on_FamousGeneralBtn_click",new EventData(this, null)));
		Viewer.AstrologyBtn.onClick.Add(new EventDelegate(this,"on_AstrologyBtn_click",new EventData(this, null)));
		Viewer.WonderfulActivityBtn.onClick.Add(new EventDelegate(this,"on_WonderfuActivityBtn_click",new EventData(this, null)));
		Viewer.FightSoulBtn.onClick.Add(new EventDelegate(this,"on_FightSoulBtn_click",new EventData(this, null)));

		Viewer.PetBtn.onClick.Add(new EventDelegate(this,"on_PetBtn_click",new EventData(this, null)));
		Viewer.RechargeBtn.onClick.Add(new EventDelegate(this,"on_RechargeBtn_click",new EventData(this, null)));
		
		EventCenter.instance().asyn_add(this, "redTipsInfo");
		setOnlineBtnActive(true);
		// Painted once now so the dots match current data without waiting for the first event.
		redTipsInfo(null);
		// setArrow reruns each time a drag on the middle scroll view ends.
		Viewer.ScrollView.onDragFinished = setArrow;
	}
	
	public void Destroy () {
		EventCenter.instance().remove(this, "redTipsInfo");
		setOnlineBtnActive(false);
	}
	
	/// <summary>
	/// Called with true by init and false by Destroy; if the lookup yields no M_PeopleInfo, nothing
	/// is changed.
	/// </summary>
	private void setOnlineBtnActive(bool _active){
		M_PeopleInfo PI = _root.MVCManagerInc.get_model("C_PeopleInfo") as M_PeopleInfo;
		if (PI != null) {
			PI.setOnlineBtnShowHide(_active);
		}		
	}
	
	/// <summary>
	/// Picks the arrows from the scroll view's x offset: above 0 only the right arrow shows, below
	/// -300 only the left, otherwise both; e.g. x = -150 shows both, x = -320 only the left.
	/// </summary>
	public void setArrow(){
		if (Viewer.ScrollView.transform.localPosition.x > 0){
			Viewer.RightArrow.SetActive(true);
			Viewer.LeftArrow.SetActive(false);
		}else if(Viewer.ScrollView.transform.localPosition.x < -300){
			Viewer.RightArrow.SetActive(false);
			Viewer.LeftArrow.SetActive(true);
		}else{
			Viewer.RightArrow.SetActive(true);
			Viewer.LeftArrow.SetActive(true);
		}
	}
	/// <summary>
	/// A missing key leaves its dot as it is; a present key shows the dot when its count is above
	/// 0, so "mail" at 2 shows MailRed and at 0 hides it. The argument is not read, which lets init
	/// pass null.
	/// </summary>
	public void redTipsInfo(EventData e){
		JSONNode RedInfo = _root.RedModeulesInfo;
		bool showRed;
		if(RedInfo["hero"] != null){
			showRed = RedInfo["hero"].AsInt > 0;
			Viewer.GeneralsRed.SetActive(showRed);
		}
		if(RedInfo["equip"] != null){
			showRed = RedInfo["equip"].AsInt > 0;
			Viewer.EquipRed.SetActive(showRed);
		}
		if(RedInfo["pet"] != null){
			showRed = RedInfo["pet"].AsInt > 0;
			Viewer.PetRed.SetActive(showRed);
		}		
		if(RedInfo["team"] != null){
			showRed = RedInfo["team"].AsInt > 0;
			Viewer.TeamRed.SetActive(showRed);
		}
		if(RedInfo["friend"] != null){
			showRed = RedInfo["friend"].AsInt > 0;
			Viewer.FriendRed.SetActive(showRed);
		}
		if(RedInfo["WonderfulActivityRed"] != null){
			showRed = RedInfo["WonderfulActivityRed"].AsInt > 0;
			Viewer.WonderfulActivityRed.SetActive(showRed);
		}
		if(RedInfo["mail"] != null){
			showRed = RedInfo["mail"].AsInt > 0;
			Viewer.MailRed.SetActive(showRed);
		}
		if(RedInfo["chat"] != null){
			showRed = RedInfo["chat"].AsInt > 0;
			Viewer.ChatRed.SetActive(showRed);
		}
		if(RedInfo["dailytask"] != null){
			showRed = RedInfo["dailytask"].AsInt > 0;
			Viewer.DailytaskRed.SetActive(showRed);
		}
		if(RedInfo["logindaysreward"] != null){
			showRed = RedInfo["logindaysreward"].AsInt > 0;
			Viewer.LogindaysRed.SetActive(showRed);
		}
		if(RedInfo["levelgiftreward"] != null){
			showRed = RedInfo["levelgiftreward"].AsInt > 0;
			Viewer.LevelgiftRed.SetActive(showRed);
		}
		if(RedInfo["successionsreward"] != null){
			showRed = RedInfo["successionsreward"].AsInt > 0;
			Viewer.SuccessionsRed.SetActive(showRed);
		}
		// This key drives the same WonderfulActivityRed dot as "WonderfulActivityRed" above; being
		// checked last, it decides the dot when both keys are present.
		if(RedInfo["limitactivity"]!=null){
			showRed = RedInfo["limitactivity"].AsInt > 0;
			Viewer.WonderfulActivityRed.SetActive(showRed);
		}
	}
	
	/// <summary>
	/// Opens with no Modules flag or checkSystemOpen gate.
	/// </summary>
	public void on_GeneralsBtn_click (EventData _ED) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);
		EventCenter.instance().asyn_send(this, "checkNextNode",null);
		Viewer.GeneralsRed.SetActive(false);
		// Zeroing the shared count keeps the dot hidden on the next redTipsInfo pass; handlers
		// that only hide the dot let a later pass show it again while the count stays positive.
		_root.RedModeulesInfo["hero"].AsInt = 0;
	}
	
	public void on_EquipBagBtn_click () {
		// A false flag shows the maintenance tip and returns before anything opens.
		if (!_root.Modules["equip"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		// Set first so it is already in place by the time the EquipBag control is added.
		BagParam.bagType = 1;
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["EquipBag"]);
		Viewer.EquipRed.SetActive(false);
		_root.RedModeulesInfo["equip"].AsInt = 0;
	}
	
	public void on_SignInBtn_click (EventData e) {
		if (!_root.Modules["signgift"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		// When checkSystemOpen returns false nothing more happens here; on success the dot hidden
		// is SuccessionsRed.
		if (SceneConfig.instance().checkSystemOpen(SystemType.Sign))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["SignIn"]);
			EventCenter.instance().asyn_send(this, "checkNextNode",null);
			Viewer.SuccessionsRed.SetActive(false);
		}
	}

	/// <summary>
	/// Opens nothing: it only sends checkNextNode and shows a not-yet-open tip.
	/// </summary>
	public void on_RechargeBtn_click (EventData e) {
		EventCenter.instance().asyn_send(this, "checkNextNode",null);
		SceneConfig.instance().show_systemTips("功能暂未开放！");
	}
	/// <summary>
	/// Unlike SignIn there is no checkSystemOpen gate and no checkNextNode event, and the dot's
	/// count is left unchanged.
	/// </summary>
	public void on_LoginDayBtn_click (EventData e) {
		if (!_root.Modules["opengift"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["LoginDays"]);
		Viewer.LogindaysRed.SetActive(false);
	}
	
	public void on_LevelGiftBtn_click (EventData e) {
		if (!_root.Modules["levelgift"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.LevelGift))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["LevelGift"]);
			EventCenter.instance().asyn_send(this, "checkNextNode",null);
			Viewer.LevelgiftRed.SetActive(false);
		}
	}
	
	/// <summary>
	/// The flag key for this button is "refund"; on success no dot is hidden.
	/// </summary>
	public void on_RefineBtn_click (EventData e) {
		if (!_root.Modules["refund"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.Refine))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Refine"]);
			EventCenter.instance().asyn_send(this, "checkNextNode",null);
		}
	}

	public void on_MailBtn_click (EventData e) {
		if (!_root.Modules["mail"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Mail"]);
		Viewer.MailRed.SetActive(false);
	}
	
	public void on_ChatBtn_click (EventData e) {
		if (!_root.Modules["chat"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}

		// Chat is built as a C_Chat instance and registered by name instead of through an
		// MVCConfig entry; its count is zeroed as with Generals and Pet.
		C_Chat _C = new C_Chat();
		_root.MVCManagerInc.add_control("C_Chat",_C);
		Viewer.ChatRed.SetActive(false);
		_root.RedModeulesInfo["chat"].AsInt = 0;
	}
	
	/// <summary>
	/// Opens with no flag, system check or dot.
	/// </summary>
	public void on_MenuBtn_click (EventData e) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Menu"]);
	}
	
	public void on_FriendBtn_click (EventData e) {
		if (!_root.Modules["friend"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Friend"]);
		Viewer.FriendRed.SetActive(false);
	}
	
	/// <summary>
	/// Flag key is "star"; StarGeneralRed is only hidden here, as redTipsInfo has no key for it.
	/// </summary>
	public void on_FamousGeneralBtn_click (EventData e) {
		if (!_root.Modules["star"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.FamousGeneral))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["FamousGeneral"], false);
			EventCenter.instance().asyn_send(this, "checkNextNode",null);
			Viewer.StarGeneralRed.SetActive(false);
		}
	}
	
	/// <summary>
	/// The Destiny and Aster dots are likewise only hidden by their handlers; redTipsInfo does not
	/// set them.
	/// </summary>
	public void on_DestinyBtn_click (EventData e) {
		if (!_root.Modules["destiny"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.Destiny))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Destiny"]);
			Viewer.DestinyRed.SetActive(false);
		}
	}
	
	public void on_PetBtn_click(EventData e){
		if (!_root.Modules["pet"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.Pet))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PetMain"]);
			Viewer.PetRed.SetActive(false);
			_root.RedModeulesInfo["pet"].AsInt = 0;
		}
	}
		
	/// <summary>
	/// Flag key is "team" and the gate is SystemType.Army.
	/// </summary>
	public void on_GuildBtn_click () {
		if (!_root.Modules["team"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.Army))
		{
			int _team = _root.UserInfo["team_id"].AsInt;
			// A positive team_id opens Guild; 0 or below opens GuildCreate.
			if (_team > 0){
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Guild"]);
			}else{
				// setTag has to follow add_control_json, since get_model looks up the
				// C_GuildCreate control added on this line.
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["GuildCreate"]);
				(_root.MVCManagerInc.get_model("C_GuildCreate") as M_GuildCreate).setTag(1);
			}
			EventCenter.instance().asyn_send(this, "checkNextNode",null);
			Viewer.TeamRed.SetActive(false);
		} 
	}
	
	public void on_TaskBtn_click (EventData e) {
		if (!_root.Modules["dailytask"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.DailyQuest))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Task"]);
			Viewer.DailytaskRed.SetActive(false);
		}
	}
	
	public void on_AstrologyBtn_click (EventData e) {
		if (!_root.Modules["aster"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.Astral))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Astrology"]);
			Viewer.AsterRed.SetActive(false);
		}
	}

	/// <summary>
	/// On success only HunterSoul opens; no event is sent and no dot is hidden.
	/// </summary>
	public void on_FightSoulBtn_click (EventData e) {
		if (!_root.Modules["fightsoul"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		if (SceneConfig.instance().checkSystemOpen(SystemType.WarSoul))
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["HunterSoul"]);
		}
	}

	public void on_WonderfuActivityBtn_click (EventData e) {
		// Uses the same "limitactivity" key that redTipsInfo reads for this button's dot, but this
		// handler leaves the dot as it is.
		if (!_root.Modules["limitactivity"].AsBool) {
			SceneConfig.instance().show_systemTips("功能维护，敬请期待！");	
			return;
		}
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["WonderfulActivity"]);
	}
}
