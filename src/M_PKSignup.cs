/*
 * Drives the 32-player sign-up screen of the championship. init binds the buttons, subscribes to
 * the socket and PHP response events, and sends request 34-1 for championship info. The 34-1
 * response rebuilds the 32 sign-up slots and stores the cooldown and start countdowns, which one
 * repeating timer lowers each second. It then requests the full (34-5) or personal (34-6) fight
 * report, depending on currentReportPage. Pushed 34-2 socket events append single report rows, and
 * report responses reuse, create or destroy rows so reportC matches the list. Destroy must run to
 * stop the timer and drop the same eight subscriptions init made.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class M_PKSignup:ModelBase {
	public V_PKSignup Viewer;
	public C_PKSignup Controler;
	
	private JSONNode pkInfo;
	private JSONNode player32Info;
	/// <summary>
	/// Set true by setSignupList when the user's id sits in a slot, and cleared there when none of
	/// the 32 slots match.
	/// </summary>
	private bool selfState = false;
	/// <summary>
	/// Slot components in slot order, created on the first setSignupList pass and reused on every
	/// later pass.
	/// </summary>
	private List<SignupItem> indexC;
	/// <summary>
	/// Report rows in display order, rebuilt by set32FightList and appended to by addItem.
	/// </summary>
	private List<PKSignupFightItem> reportC;
	/// <summary>
	/// Seconds of challenge cooldown. timerCount shows it and lowers it, so it ends at -1 one tick
	/// after showing 0.
	/// </summary>
	private int challengeLeftTime; 
	/// <summary>
	/// Seconds left in the current stage. When it and the cooldown both drop below 0, the timer
	/// stops and asks for 34-1 again.
	/// </summary>
	private int pkRemainTime;
	
	/// <summary>
	/// Counts the slots in one setSignupList pass that do not hold the user, and is reset to 0 at
	/// the end of that pass.
	/// </summary>
	private int countNo = 0;
	/// <summary>
	/// Number of report rows shown. It names new rows and, from 6 rows on, drives the 22-unit
	/// scroll offsets.
	/// </summary>
	private int itemNumAdd = 0;
	
	/// <summary>
	/// Gold cost text, recomputed each tick as the cooldown rounded up to the next multiple of 10.
	/// </summary>
	private string clearCostMoney;
	private TipPanel tipS;
	private JSONNode userLevels;
	
	private Transform tips;
	
	/// <summary>
	/// The user's slot index, from 0 to 31, or -1 when not signed up. Dividing it by 8 picks the
	/// PKDetail page.
	/// </summary>
	private int joinIndex = -1;
	/// <summary>
	/// Slot index given through setClickIndex, used to find the "signupItem" object when the stage
	/// moves to final16.
	/// </summary>
	private int clickIndex;
	
	/// <summary>
	/// 0 for the full report tab, 1 for the personal tab. It chooses which report is requested
	/// after 34-1, which pushed fights are shown, and the typevalue sent to C_BattleProxy.
	/// </summary>
	private int currentReportPage;
	/// <summary>
	/// Non-empty slots counted in the current pass, shown as "n/32" and then reset.
	/// </summary>
	private int totalSignupNum;
	/// <summary>
	/// Championship id from the last 34-1 response, sent with every sign-up request.
	/// </summary>
	private int championId;
	//初始化
	public void init() {
		// Handlers are bound by method-name strings, so each on_..._click method must keep its
		// exact name.
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));//返回按钮
		Viewer.PKExplainBtn.onClick.Add(new EventDelegate(this, "on_PKExplainBtn_click", new EventData(this, null)));//玩法说明按钮
		Viewer.PKSilverPoolBtn.onClick.Add(new EventDelegate(this, "on_PKSilverPoolBtn_click", new EventData(this, null)));//银钱池按钮
		Viewer.PKRewardsBtn.onClick.Add(new EventDelegate(this, "on_PKRewardsBtn_click", new EventData(this, null)));//本届奖励按钮
		Viewer.ClearChallengeTime.onClick.Add(new EventDelegate(this, "on_ClearChallengeTime_click", new EventData(this, null)));
		Viewer.TotalFightReport.onClick.Add(new EventDelegate(this, "on_TotalFightReport_click", new EventData(this, null)));
		Viewer.OwnerFightReport.onClick.Add(new EventDelegate(this, "on_OwnerFightReport_click", new EventData(this, null)));
		
		// Each event name matches a public handler method below, and Destroy removes the same
		// list, so the two lists must change together.
		EventCenter.instance().asyn_add(this, "Socket_34_1");
		EventCenter.instance().asyn_add(this, "Socket_34_2");
		EventCenter.instance().asyn_add(this, "Php_34_1");
		EventCenter.instance().asyn_add(this, "Php_34_2");
		EventCenter.instance().asyn_add(this, "Php_34_3");
		EventCenter.instance().asyn_add(this, "Php_34_5");
		EventCenter.instance().asyn_add(this, "Php_34_5_error");
		EventCenter.instance().asyn_add(this, "Php_34_6");
		
		// Both lists must exist before RequestPKInfo, because its response fills them.
		indexC = new List<SignupItem>();
		reportC = new List<PKSignupFightItem>();
		RequestPKInfo();
	}
	
	public void on_ReturnBtn_click(EventData e) {
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}
	
	public void on_PKExplainBtn_click(EventData e) {
		C_PKDescription con = new C_PKDescription();
		_root.MVCManagerInc.add_control("C_PKDescription", con);
	}
	
	public void on_PKSilverPoolBtn_click(EventData e) {
		C_PKSilverPool con = new C_PKSilverPool();
		_root.MVCManagerInc.add_control("C_PKSilverPool", con);
	}
	
	public void on_PKRewardsBtn_click(EventData e) {
		C_PKRewards con = new C_PKRewards();
		_root.MVCManagerInc.add_control("C_PKRewards", con);
	}
	
	public void on_PKReportBtn_click(EventData e) {
		C_PKReoprt con = new C_PKReoprt();
		_root.MVCManagerInc.add_control("C_PKReoprt", con);
	}
	
	public void on_ClearChallengeTime_click(EventData e) {
		// The confirm box opens only while cooldown remains. on_Confirm_Click repeats the check
		// because the cooldown can run out while the box is open.
		if(challengeLeftTime > 0) {
			popUpBox();
		} else {
			SceneConfig.instance().show_systemTips("冷却时间为0，无需清除");
		}
	}
	
	private void popUpBox() {
		// tips is kept so Destroy can remove the panel. tipS is kept so timerCount can refresh the
		// price text each second.
		tips = Instantiate(Viewer.TipsPanelT) as Transform;
		tips.parent = SceneConfig.instance().NGUIRoot;
		tips.localScale = new Vector3(1,1,1);
		tips.localPosition = new Vector3(0,0,0);
		tipS = tips.GetComponent<TipPanel>();
		tipS.confirm = on_Confirm_Click;
		tipS.init("提示","清除挑战冷却时间将花费"+clearCostMoney+"金币，确定清除?");
	}
	
	private void on_Confirm_Click() {
		if(challengeLeftTime > 0) {
			// Compares the user's gold with the cost the box showed at the moment of the click.
			if(_root.UserInfo["gold"].AsInt < int.Parse(clearCostMoney)) {
				SceneConfig.instance().show_systemTips("金币不足");
			} else {
				RequestClearTime();	
			}
		} else {
			SceneConfig.instance().show_systemTips("冷却时间为0，无需清除");
		}
	}
	
	public void on_SignupBtns_click(EventData e) {
		
	}
	
	//全部战报按钮点击事件
	public void on_TotalFightReport_click(EventData e) {
		(Viewer.TotalFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
		(Viewer.OwnerFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";
		
		(Viewer.TotalFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
		(Viewer.OwnerFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		
		// Selects the full tab, then resets the scroll before the new list arrives through
		// Php_34_5.
		currentReportPage = 0;
		Viewer.ItemScrollView.ResetPosition();
		RequestPKDetailInfo();
	}
	//个人战报按钮点击事件
	public void on_OwnerFightReport_click(EventData e) {
		(Viewer.OwnerFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
		(Viewer.TotalFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";
		
		(Viewer.OwnerFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
		(Viewer.TotalFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		
		currentReportPage = 1;
		Viewer.ItemScrollView.ResetPosition();
		RequestPKSelfInfo();
	}
	
	//34-1查询竞技场信息
	public void RequestPKInfo() {
		// Info, clear-time and report requests all use this form: a code plus empty data.
		JSONNode pms = new JSONClass();
		pms["code"] = "34-1";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	//34-2报名
	public void RequestSignup(int _index, int _mark) {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-2";
		pms["create_id"] = "6016";
		pms["data"] = new JSONClass();
		pms["data"]["index"].AsInt = _index;
		pms["data"]["championship_id"].AsInt = championId;
		
		// Mark 1 goes straight to the server and is answered by Php_34_2. Mark 2 goes through
		// C_BattleProxy: it first stores -1 for the full tab or -2 for the personal tab.
		// M_PkFightResult later reads that value through getClickType to reopen this screen on the
		// same tab.
		if(_mark == 1) {
			_root.NetProxyInc.send_to_socket_php(pms, true);//需要接收现象数据
		}else if(_mark == 2) {
			JSONNode type = new JSONClass();
			if(currentReportPage == 0) {
				type["typevalue"].AsInt = -1;
			}else {
				type["typevalue"].AsInt = -2;
			}
			_root.MVCManagerInc.send("C_BattleProxy", "setClickType", type);
			
			_root.MVCManagerInc.send("C_BattleProxy", "get_data", pms);//不需要接收相应数据
		}
	}
	//34-3清除冷却时间
	public void RequestClearTime() {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-3";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	//34-5查询所有战报信息
	public void RequestPKDetailInfo() {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-5";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	//34-6查询个人战报信息
	public void RequestPKSelfInfo() {
		JSONNode pms = new JSONClass();
		pms["code"] = "34-6";
		pms["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(pms, true);
	}
	//推送34-1
	public void Socket_34_1(EventData e) {
		RequestPKInfo();
	}
	//推送34-2
	public void Socket_34_2(EventData e) {
		// On the full tab, every pushed fight is added. On the personal tab, only fights whose
		// first attacker or first defender id equals the user's id are added.
		JSONNode eData = (e.Data as JSONNode)["content"];
		//插入item
		int eAttacker = eData["attacker"][0].AsInt;
		int eDefender = eData["defender"][0].AsInt;
		int playerId = _root.UserInfo["id"].AsInt;
		
		if(currentReportPage == 0) {
			addItem(eData);
		}else {
			if(eAttacker == playerId || eDefender == playerId) {
				addItem(eData);
			}
		}
	}
	
	//34-1
	public void Php_34_1(EventData e) {
		// championId and userLevels are kept because sign-up requests and slot init read them.
		pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		championId = pkInfo["id"].AsInt;
		userLevels = pkInfo["final32level"];
		string currentState = pkInfo["status"];
		
		// The selfState and joinIndex read here come from the previous pass, since setSignupList
		// runs further down. Because of integer division, slot 19 gives PKDetail page 2.
		if(currentState == "final16")
		{
			//检测是否存在竞技现场相应界面，如果存在则显示，如果不存在则删除
			GameObject.Find("signupItem"+clickIndex).GetComponent<SignupItem>().destroyTippanel();
			
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
			
			if(selfState)
			{
				int pageType = joinIndex/8;
				GameObject.Find("PKDetail").GetComponent<M_PKDetail>().setPage(pageType);
			}
		}
		
		// player32Info and userLevels must both be assigned before setSignupList reads them.
		player32Info = pkInfo["final32user"];
		setSignupList();
		
		challengeLeftTime = pkInfo["remaincooldownseconds"].AsInt; 
		pkRemainTime = pkInfo["remainseconds"].AsInt; 
		
		// A counter that is already 0 may not start the timer, so its label is set to zero here.
		if(challengeLeftTime == 0) {
			Viewer.ChallengeCD.text = StringUtil.getFormatTime(0);
		}
		if(pkRemainTime == 0) {
			Viewer.StartLeftTime.text = StringUtil.getFormatTime(0);
		}
		// One timerCount handles both counters. The IsInvoking guard stops repeated 34-1 responses
		// from stacking extra repeating calls.
		if(pkRemainTime > 0 && IsInvoking("timerCount") == false) {
			InvokeRepeating("timerCount", 0, 1);	
		}
		if(challengeLeftTime > 0 && IsInvoking("timerCount") == false) {
			InvokeRepeating("timerCount", 0, 1);	
		}
		
		// Once the info is updated, the report list of the active tab is reloaded.
		if(currentReportPage == 0) {
			RequestPKDetailInfo();
		}else {
			RequestPKSelfInfo();
		}
	}
	//34-2
	public void Php_34_2(EventData e) {
		JSONNode eData = (e.Data as JSONNode)["content"];
		// The purse is refreshed from the response, then 34-1 is requested so the slots show the
		// new sign-up.
		_root.RefreshPurse(eData["purse"]);
		
		RequestPKInfo();
	}
	//34-3
	public void Php_34_3(EventData e) {
		pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];
		// The cooldown is cleared locally. The next tick shows 0 and lowers it to -1.
		challengeLeftTime = 0;
		Viewer.ChallengeCD.text = StringUtil.getFormatTime(challengeLeftTime);
		JSONNode eData = (e.Data as JSONNode)["content"];
		_root.RefreshPurse(eData["purse"]);
	}
	//34-5
	public void Php_34_5(EventData e) {
		// 34-5 and 34-6 answers share the same list builder, so switching tabs reuses the existing
		// rows.
		JSONNode fightlist = (e.Data as JSONNode)["content"]["fightlist"];
		set32FightList(fightlist);
	}
	//34-5没有战报的情况
	public void Php_34_5_error(EventData e) {
		
	}
	//34-6
	public void Php_34_6(EventData e) {
		JSONNode fightlist = (e.Data as JSONNode)["content"]["fightlist"];
		set32FightList(fightlist);
	}
	
	//计时
	private void timerCount() {
		// The timer stops only when both counters are negative, one tick after each has shown 0.
		// The new 34-1 request then picks up the next stage.
		if(challengeLeftTime <0 && pkRemainTime < 0) {
			CancelInvoke();
			if(pkRemainTime < 0) {
				RequestPKInfo();
			}
		}else {
			if(challengeLeftTime >= 0) {
				Viewer.ChallengeCD.text = StringUtil.getFormatTime(challengeLeftTime);
				// Cost rounds up to tens: 125 seconds gives ceil(12.5) * 10 = 130, and 120 seconds
				// stays 120.
				clearCostMoney = (System.Math.Ceiling(challengeLeftTime*1f/10)*10).ToString();
				Viewer.ClearCost.text = clearCostMoney;
				// Keeps an open confirm box's price in step with the countdown.
				if(tipS != null) {
					tipS.init("提示","清除挑战冷却时间将花费"+clearCostMoney+"金币，确定清除?");
				}
				challengeLeftTime --;
			}
			if(pkRemainTime >= 0) {
				Viewer.StartLeftTime.text = StringUtil.getFormatTime(pkRemainTime);
				pkRemainTime --;
			}
		}
	}
	
	public void Destroy() {
		// Stops timerCount so it no longer writes to the viewer's labels once the screen is torn
		// down.
		CancelInvoke();
		if(tips != null) {
			GameObject.Destroy(tips.gameObject);
		}
		EventCenter.instance().remove(this, "Socket_34_1");
		EventCenter.instance().remove(this, "Socket_34_2");
		EventCenter.instance().remove(this, "Php_34_1");
		EventCenter.instance().remove(this, "Php_34_2");
		EventCenter.instance().remove(this, "Php_34_3");
		EventCenter.instance().remove(this, "Php_34_5");
		EventCenter.instance().remove(this, "Php_34_5_error");
		EventCenter.instance().remove(this, "Php_34_6");
	}
	
	//加入战报item
	private void addItem(JSONNode _Info) {
		// From six rows on, each added row moves the scroll view by -22 on y, matching the 22
		// units per row that set32FightList uses.
		if(itemNumAdd >= 6) {
			Viewer.ItemScrollView.MoveRelative(new Vector3(0,-22,0));
		}
		
		Transform currentGo;
		Transform parent = Viewer.ReportListGrid.transform;
		currentGo = Instantiate(Viewer.ReportItem) as Transform;
		currentGo.name = "item"+ itemNumAdd;
		currentGo.parent = parent;
		currentGo.localPosition = Vector3.zero;
		currentGo.localScale = Vector3.one;
				
		PKSignupFightItem signupFightItem = currentGo.GetComponent("PKSignupFightItem") as PKSignupFightItem;
		reportC.Add(signupFightItem);
		signupFightItem.init(_Info);
		
		// Repositions the grid and updates the scroll view after the new row is parented, so it
		// takes its place in the list.
		Viewer.ReportListGrid.Reposition();
		Viewer.ItemScrollView.UpdatePosition();
		itemNumAdd ++;
	}
	
	//设置战报列表
	public void set32FightList(JSONNode _list) {
		Transform parent = Viewer.ReportListGrid.transform;
		// The row count is taken before the loop, so the loop can tell reusable rows from rows it
		// must create.
		int currentReportLing = reportC.Count;
		
		for(int i=0;i<_list.Count;i++) {
			Transform currentGo;
			JSONNode data = _list[i];
			PKSignupFightItem signupFightItem;
			
			// Existing rows are re-initialised and missing ones created. With 4 rows and a list of
			// 7, 4 rows are reused and 3 created. With a list of 2, 2 are reused and the loop
			// below destroys the other 2.
			if( i < currentReportLing) {
				data = _list[i];
				signupFightItem = reportC[i] as PKSignupFightItem;
				signupFightItem.init(data);
			}else {
				data = _list[i];
				currentGo = Instantiate(Viewer.ReportItem) as Transform;
				currentGo.name = "item"+i;
				currentGo.parent = parent;
				currentGo.localPosition = Vector3.zero;
				currentGo.localScale = Vector3.one;
				
				signupFightItem = currentGo.GetComponent("PKSignupFightItem") as PKSignupFightItem;
				reportC.Add(signupFightItem);
				signupFightItem.init(data);
			}
		}
		// Removing from the end keeps indices valid during RemoveAt. Each row is detached first so
		// Reposition skips it, because Unity's Destroy takes effect only at the end of the frame.
		for(int i=reportC.Count-1;i>=_list.Count;i--) {
			reportC[i].transform.parent = null;
			GameObject.Destroy(reportC[i].gameObject);
			reportC.RemoveAt(i);
		}
		// Synced to the row count so later addItem calls keep numbering and scrolling from here.
		itemNumAdd = _list.Count;
		Viewer.ReportListGrid.Reposition();
		// For example, 9 rows move the view by 22 * 3 = 66 on y.
		if(itemNumAdd >= 6) {
			Viewer.ItemScrollView.MoveRelative(new Vector3(0,22*(itemNumAdd - 6)*1f,0));
		}
	}
	
	//设置报名列表
	public void setSignupList() {
		Transform parent = Viewer.SignupGrid.transform;
		int num;
		int currentIndexLing = indexC.Count;
		
		// There are always exactly 32 slots. The first pass creates them and later passes
		// re-initialise them through indexC.
		for(int i=0;i<32;i++) {
			Transform currentGo;
			if( i < currentIndexLing) {
				// A non-zero entry counts as signed up, and an entry equal to the user's id marks
				// the user's own slot.
				num = player32Info[i].AsInt;
				if(num == _root.UserInfo["id"].AsInt) {
					selfState = true;
					joinIndex = i;
				}else {
					countNo ++;
				}
				if(num != 0) {
					totalSignupNum ++;
				}
				SignupItem signupItem = indexC[i] as SignupItem;
				// Each slot gets the player id, its index, that slot's level from final32level,
				// and the user's copper.
				signupItem.init(num,i,userLevels[i].AsInt,_root.UserInfo["copper"].AsInt);
			}else {
				currentGo = Instantiate(Viewer.SignupItem) as Transform;
				currentGo.name = "signupItem"+i;
				currentGo.parent = parent;
				currentGo.localPosition = Vector3.zero;
				currentGo.localScale = Vector3.one;
				num = player32Info[i].AsInt;
				if(num == _root.UserInfo["id"].AsInt) {
					selfState = true;
					joinIndex = i;
				}else {
					countNo ++;
				}
				if(num != 0) {
					totalSignupNum ++;
				}
				SignupItem signupItem = currentGo.GetComponent("SignupItem") as SignupItem;
				indexC.Add(signupItem);
				signupItem.init(num,i,userLevels[i].AsInt,_root.UserInfo["copper"].AsInt);
			}
		}
		
		// If all 32 slots fail to match the user, sign-up state is cleared. Otherwise selfState
		// stays as set by the match in this pass.
		if(countNo == 32) {
			selfState = false;
			joinIndex = -1;
		}
		
		if(selfState) {
			Viewer.MyState.text = "已报名";
		}else {
			Viewer.MyState.text = "未报名";
		}
		Viewer.SignupNum.text = totalSignupNum.ToString() + "/32";
		Viewer.SignupGrid.Reposition();
		// Both counters are reset so the next pass counts from zero.
		totalSignupNum = 0;
		countNo = 0;
	}
	
	//获取报名人自己的状态
	public bool getSelfState() {
		return selfState;
	}
	//获取报名投票冷却时间
	public int getCoolDownTime() {
		return challengeLeftTime;
	}
	
	/// <summary>
	/// Called from outside with a slot index, which Php_34_1 uses on the final16 transition.
	/// </summary>
	public void setClickIndex(int _clickIndex) {
		clickIndex = _clickIndex;
	}
	
	public int getCurrentReportPage() {
		return currentReportPage;
	}
	
	/// <summary>
	/// Does the same as a click on the personal tab. M_PkFightResult calls it when click type -2
	/// returns here.
	/// </summary>
	public void setReportPageView() {
		(Viewer.OwnerFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_h";
		(Viewer.TotalFightReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ng_tab_n";
		
		(Viewer.OwnerFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
		(Viewer.TotalFightReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		
		currentReportPage = 1;
		Viewer.ItemScrollView.ResetPosition();
		RequestPKSelfInfo();
	}
	
	/// <summary>
	/// Forwards the type and then the payload to C_BattleProxy, in the same order as RequestSignup
	/// with mark 2.
	/// </summary>
	public void useRoot(JSONNode _type,JSONNode _param) {
		_root.MVCManagerInc.send("C_BattleProxy", "setClickType", _type);
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", _param);
	}

}
