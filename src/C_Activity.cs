/*
 * Builds the activity hub screen as a controller, model and view trio, and sends each hub button
 * on to a feature screen. C_Activity.Build creates the model, then the view, links them, and only
 * then calls M_Activity.init, which needs the view's buttons. init binds the buttons by handler
 * name, subscribes to the Php_34_1 event, fills the top bar and sets the red badges from
 * _root.RedModeulesInfo. The controller's Destroy has to reach M_Activity.Destroy so that this
 * subscription is removed.
 */
using UnityEngine;
using SimpleJSON;

	public class C_Activity : ControlBase
	{
		public V_Activity Viewer;
		public M_Activity Modeler;
		
		public C_Activity ()
		{
		
		}
		
		/// <summary>
		/// Viewer must be assigned to the model before init, because init reads the view's buttons,
		/// labels and badges straight away.
		/// </summary>
		override public void Build ()
		{
			name = "Activity";

			BuildModel (typeof(M_Activity));
			Modeler = ModelerGameObj.GetComponent (typeof(M_Activity)) as M_Activity;
			Modeler.Controller = this;
			
			BuildView ("V_Activity");
			Viewer = ViewerGameObj.GetComponent (typeof(V_Activity)) as V_Activity;
			Modeler.Viewer = Viewer;
			Modeler.init ();
		}
		
		/// <summary>
		/// Model cleanup runs before base.Destroy and removes the Php_34_1 listener added in init.
		/// </summary>
		override public void Destroy ()
		{
			Modeler.Destroy ();
			base.Destroy ();
		}
	}
public class M_Activity : ModelBase {
	
	public V_Activity Viewer;
	public C_Activity Controller;
	private static System.Collections.Generic.Dictionary<string,int> fq;
	
	public M_Activity(){
	}
	
	public  void init ()
	{
		// Each handler is found through its method name string, so renaming an on_..._click method
		// means changing the matching string here.
		Viewer.PlunderBtn.onClick.Add (new EventDelegate(this,"on_PlunderBtn_click",new EventData(this,null)));
		Viewer.ArenaBtn.onClick.Add (new EventDelegate(this,"on_ArenaBtn_click",new EventData(this,null)));
		Viewer.MineBtn.onClick.Add (new EventDelegate(this ,"on_MineBtn_click", new EventData(this, null)));
		Viewer.BloodyPalaceBtn.onClick.Add (new EventDelegate(this ,"on_BloodyPalaceBtn_click", new EventData(this, null)));
		Viewer.FightingBtn.onClick.Add (new EventDelegate(this ,"on_FightingBtn_click", new EventData(this, null)));
		Viewer.AttackOnMonsterBtn.onClick.Add (new EventDelegate(this ,"on_AttackOnMonsterBtn_click", new EventData(this, null)));
		Viewer.LeiTaiPKBtn.onClick.Add (new EventDelegate(this ,"on_LeiTaiPKBtn_click", new EventData(this, null)));
		Viewer.EliteCopyBtn.onClick.Add (new EventDelegate(this ,"on_EliteCopyBtn_click", new EventData(this, null)));
		Viewer.ActivityCopyBtn.onClick.Add (new EventDelegate(this ,"on_ActivityCopyBtn_click", new EventData(this, null)));
		// The listener name is the Php_34_1 method below, which reads the championship reply;
		// RequestPKInfo is what sends code 34-1.
		EventCenter.instance().asyn_add(this, "Php_34_1");
		initTopBar();
		setRedInfo();
		
	}
	
	public  void Destroy ()
	{
		EventCenter.instance().remove(this,"Php_34_1");
	}

	/// <summary>
	/// A badge is shown when its counter is above zero and hidden at zero. A key missing from
	/// RedModeulesInfo compares equal to null in SimpleJSON and leaves that badge as it was.
	/// Example: {"arena":"2","tower":"0"} shows ArenaRed, hides BloodyPalaceRed and touches nothing
	/// else.
	/// </summary>
	private void setRedInfo(){
		JSONNode temp = _root.RedModeulesInfo;
		if(temp["arena"] != null){
			bool show = temp["arena"].AsInt > 0?true:false;
			Viewer.ArenaRed.SetActive(show);
		}
		if(temp["assault"] != null){
			bool show = temp["assault"].AsInt > 0?true:false;
			Viewer.FightingRed.SetActive(show);
		}
		// The server keys differ from the button names: tower drives BloodyPalace, flying drives
		// Mine, assault drives Fighting and championship drives LeiTaiPK.
		if(temp["tower"] != null){
			bool show = temp["tower"].AsInt > 0?true:false;
			Viewer.BloodyPalaceRed.SetActive(show);
		}
		if(temp["flying"] != null){
			bool show = temp["flying"].AsInt > 0?true:false;
			Viewer.MineRed.SetActive(show);
		}
		
		if(temp["championship"] != null){
			bool show = temp["championship"].AsInt > 0?true:false;
			Viewer.LeiTaiPKRed.SetActive(show);
		}
		
		if(temp["bossfight"] != null){
			bool show = temp["bossfight"].AsInt > 0?true:false;
			Viewer.AttackOnMonsterRed.SetActive(show);
		}
		
		//精英副本
		if(temp["elitecopy"] != null){
			bool show = temp["elitecopy"].AsInt > 0?true:false;
			Viewer.EliteCopyRed.SetActive(show);
		}
		
		//活动副本
		if(temp["activitycopy"] != null){
			bool show = temp["activitycopy"].AsInt > 0?true:false;
			Viewer.ActivityCopyRed.SetActive(show);
		}
	}
	
	/// <summary>
	/// Sends code 34-1 with empty data and opens nothing itself; Php_34_1 picks the panel from the
	/// reply's status.
	/// </summary>
	public void RequestPKInfo ()
	{
		JSONNode temp = new JSONClass ();
		temp ["code"] = "34-1";
		temp ["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php (temp, true);
	}
	
	/// <summary>
	/// The click handlers share one gate. A false flag in _root.Modules shows the maintenance tip
	/// and stops; after that, checkSystemOpen decides whether the screen opens, and a badge is
	/// cleared only when it does.
	/// </summary>
	public void on_EliteCopyBtn_click(EventData e){
		if(_root.Modules ["elitecopy"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.EliteCopy)){
			// Elite copy and activity copy both open DuplicateOther. They differ only in the tab
			// set afterwards on the C_Duplicate model: 0 here, 2 for activity copy.
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["DuplicateOther"],false);
			((_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate)).setInitSelectTab(0);
			// checkNextNode is sent only from the elite copy, plunder, arena and mine handlers.
			EventCenter.instance ().asyn_send (this, "checkNextNode", null);
			Viewer.EliteCopyRed.SetActive(false);
		}
	}
	
	public void on_ActivityCopyBtn_click(EventData e){
		if(_root.Modules ["activitycopy"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.ActivityCopy)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["DuplicateOther"],false);
			((_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate)).setInitSelectTab(2);
			Viewer.ActivityCopyRed.SetActive(false);
		}
	}
	
	public void on_PlunderBtn_click(){
		if(_root.Modules ["snatch"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.RobTreasure)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Treasure"]);
			EventCenter.instance ().asyn_send (this, "checkNextNode", null);
		}
	}
	
	public void on_ArenaBtn_click(){
		if(_root.Modules ["arena"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.Arena)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Arena"]);
			EventCenter.instance ().asyn_send (this, "checkNextNode", null);
			Viewer.ArenaRed.SetActive(false);
		}
	}
	
	public void on_MineBtn_click ()
	{
		// This maintenance flag is named minearea, while the badge key in setRedInfo is flying;
		// both belong to this button.
		if(_root.Modules ["minearea"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.Resources)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Mineral"]);
			EventCenter.instance ().asyn_send (this, "checkNextNode", null);
			Viewer.MineRed.SetActive(false);
		}
	}
	
	public void on_DragonPearlBtn_click ()
	{
		SceneConfig.instance().show_systemTips ("功能暂未开放");
		
	}
	
	public void on_BloodyPalaceBtn_click ()
	{
		if(_root.Modules ["tower"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.PracticeTower)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["TrialTower"]);
			Viewer.BloodyPalaceRed.SetActive(false);
		}
	}
	
	public void on_FightingBtn_click ()
	{
		if(_root.Modules ["assault"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.Contest)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Contest"]);
			Viewer.FightingRed.SetActive(false);
		}
	}
	
	public void on_AttackOnMonsterBtn_click ()
	{
		if(_root.Modules ["bossfight"].AsBool == false){
			SceneConfig.instance().show_systemTips ("功能维护，敬请期待！");
			return ;
		}
		if(SceneConfig.instance().checkSystemOpen(SystemType.BossFight)){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["BossFight"]);
			Viewer.AttackOnMonsterRed.SetActive(false);
		}
	}
	
	public void on_LeiTaiPKBtn_click ()
	{
		// This handler checks player level instead of a Modules flag or checkSystemOpen. Level 54
		// only shows the tip; level 55 sends the 34-1 request and clears the badge before any
		// reply arrives.
		if (_root.UserInfo["level"].AsInt < 55) {
			SceneConfig.instance().show_systemTips ("55级开启擂台争霸");
		} else {
			RequestPKInfo ();
			Viewer.LeiTaiPKRed.SetActive(false);
		}
	}
	
	public void initTopBar()
	{
		// Values are copied from _root.UserInfo once, during init: copper goes to SilverValue and
		// strength goes to FightValue.
		JSONNode temp = _root.UserInfo;

		Viewer.SilverValue.text = temp ["copper"];
		Viewer.GoldValue.text = temp ["gold"];
		Viewer.FightValue.text = temp ["strength"];
	}
	
	
	//PK 请求状态 返回
	public void Php_34_1 (EventData e)
	{
		// Maps the championship status to one panel. hidden, final02, final01 and end open PKOver;
		// prepare opens PKPrepare; final32 opens PKSignup; final16, final08 and final04 open
		// PKDetail. Any other status, including a missing one, opens nothing.
		JSONNode content = (e.Data as SimpleJSON.JSONNode)["content"] ["championshipinfo"];
		string status = content ["status"];
		
		if (status == "hidden" || status=="final02" || status == "final01" || status == "end") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
		} else if (status == "prepare") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKPrepare"]);
		} else if (status == "final32") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKSignup"]);
		} else if (status == "final16" ||
		           status == "final08" ||
		           status == "final04") {
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
		}
	}
	
}
