/*
 * Drives a tower-climbing screen: it asks the server for the player's tower state, stores the
 * returned counters, and redraws the view from them and from rows of the local SQLite table
 * sg_tower. Each server reply handler funnels into initData, which uses tag to choose whether to
 * rebuild or animate the scrolling column of layer markers, toggles the sweep controls and timers,
 * and then reloads the current layer's display. Clicks arrive through on_click or challenge;
 * costly actions open a TipPanel whose confirm button sends the matching request code, and the
 * reply returns through the listeners added in init. PointList holds the three visible layer
 * markers, lowest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class M_TrialTower : ModelBase
{
	/// <summary>
	/// Must be assigned before init, since addClickEvent and every reply handler reach into its
	/// widgets straight away.
	/// </summary>
	public V_TrialTower Viewer;

	public C_TrialTower Controler;

	/// <summary>
	/// Layer the player is on, from tower_id; also used as the sg_tower row id in loadTower and in
	/// the reward box lookup.
	/// </summary>
	private int currentLayer;

	private int maxLayer;

	/// <summary>
	/// Remaining free resets; the reset prompt only quotes a diamond price once this reaches 0.
	/// </summary>
	private int FreeReset;

	/// <summary>
	/// Remaining paid resets; the reset price is 200 times this, e.g. 3 left gives 600.
	/// </summary>
	private int moneyRest;

	/// <summary>
	/// Set in initData to maxLayer minus currentLayer, e.g. 30 - 12 = 18, and shown as the finish
	/// cost.
	/// </summary>
	private int FinishCoast;

	/// <summary>
	/// The server's "stars" value; at 0 or below, challenge offers a purchase instead of starting a
	/// battle.
	/// </summary>
	private int challengeTimes;

	/// <summary>
	/// Number of challenges already bought; the next one costs 10 * (this + 1), e.g. 2 bought gives
	/// 30.
	/// </summary>
	private int buyChallengeTimes;

	/// <summary>
	/// C_TrialRewardItem controllers built by loadReward and destroyed by destroyRewardItem.
	/// </summary>
	private ArrayList controlerList = new ArrayList();

	/// <summary>
	/// Server entries read by position: index 0 is the layer, 3 the cost and 4 the time count.
	/// </summary>
	private SimpleJSON.JSONArray mysteryData = new SimpleJSON.JSONArray();

	/// <summary>
	/// Items built when the mystery panel opens; cleared on close and after a Php_33_7 reply.
	/// </summary>
	private ArrayList trialMysteryItemList = new ArrayList();

	/// <summary>
	/// Icons built for the reward box panel; emptied by destroyGetReward before each rebuild.
	/// </summary>
	private ArrayList getRewardItem = new ArrayList();

	/// <summary>
	/// Latest tip panel opened; opening another replaces this reference, and on_tipCancel_click
	/// clears it.
	/// </summary>
	private TipPanel tips;

	/// <summary>
	/// True while the server reports a nonzero sweeptime.
	/// </summary>
	private bool isSweep;

	/// <summary>
	/// Seconds left on the sweep cooldown, counted down once per second by TimerCount.
	/// </summary>
	private int sweepCoolTime;

	/// <summary>
	/// Layer name sent with a challenge request; loadTower sets it to the current layer and
	/// setNextLayerInfo overwrites it with the next one.
	/// </summary>
	private string iconLayerName;

	/// <summary>
	/// Which reply is being handled: Php_33_1 to Php_33_5 set it to their own number; the later
	/// handlers leave the previous value, so initData reuses that branch.
	/// </summary>
	private int tag;

	/// <summary>
	/// Marks that a tag-1 reply saw a sweep running, so the first tag-1 reply after it ends still
	/// moves the column one step.
	/// </summary>
	private bool isLastSweep;

	private bool isInit = true;

	private List<Transform> PointList = new List<Transform>();

	/// <summary>
	/// Set from outside this class; on the next non-sweep tag-1 reply the markers are rebuilt one
	/// layer lower and animated up.
	/// </summary>
	public bool isBattleReturn;

	/// <summary>
	/// True until initPoint first runs; during a sweep the first reply builds markers and later
	/// replies animate them.
	/// </summary>
	private bool isNeedInit = true;

	public M_TrialTower()
	{
		
	}

	/// <summary>
	/// Listeners are registered before the 33-1 request is sent, so the reply has a handler
	/// waiting; the buttons are wired last.
	/// </summary>
	public void init()
	{
		this.addPhpListener();
		this.sendPHP33_1();
		this.addClickEvent();
	}

	/// <summary>
	/// Every counter is read with int.Parse, so a non-numeric field throws before any view is
	/// updated.
	/// </summary>
	private void initData(EventData e)
	{
		SimpleJSON.JSONNode json = new SimpleJSON.JSONClass();
		json = (e.Data as SimpleJSON.JSONNode);
		this.currentLayer = int.Parse(json["content"]["usertower"]["tower_id"]);
		this.maxLayer = int.Parse(json["content"]["usertower"]["max_tower_id"]);
		this.FreeReset = int.Parse(json["content"]["usertower"]["remainfreeresets"]);
		this.moneyRest = int.Parse(json["content"]["usertower"]["remainbuyresets"]);
		this.challengeTimes = int.Parse(json["content"]["usertower"]["stars"]);
		this.buyChallengeTimes = int.Parse(json["content"]["usertower"]["buystars"]);
		this.sweepCoolTime = int.Parse(json["content"]["usertower"]["sweepremainseconds"]);
		int sweepTime = int.Parse(json["content"]["usertower"]["sweeptime"]);
		// A sweeptime of zero means no sweep is running.
		if (sweepTime == 0)
		{
			this.isSweep = false;
		}
		else
		{
			this.isSweep = true;
		}
		// Only tags 1, 4 and 5 touch the markers; tags 2 and 3 fall through and just refresh
		// labels.
		switch (this.tag)
		{
		case 1:
			if (this.isSweep)
			{
				// Each sweep poll reflects progress, so after the first build every later poll
				// advances the column by one step.
				if (this.isNeedInit)
				{
					this.initPoint(this.currentLayer);
				}
				else
				{
					base.StartCoroutine(this.battleMove());
				}
				this.isLastSweep = true;
			}
			else if (this.isLastSweep)
			{
				base.StartCoroutine(this.battleMove());
				this.isLastSweep = false;
			}
			else if (this.isBattleReturn)
			{
				this.initPoint(this.currentLayer - 1);
				base.StartCoroutine(this.battleMove());
				this.isBattleReturn = false;
			}
			else
			{
				this.destroyPoint();
				this.initPoint(this.currentLayer);
			}
			break;
		// After an instant finish the column is rebuilt and the scroll offset reset to its start.
		case 4:
			this.destroyPoint();
			this.initPoint(this.currentLayer);
			this.resetBgPosition();
			break;
		case 5:
			this.destroyPoint();
			this.resetBgPosition();
			this.initPoint(this.currentLayer);
			break;
		}
		// Activates only the indicator whose index equals challengeTimes (0, 1 or 2); any other
		// value leaves all three hidden.
		for (int i = 0; i < 3; i++)
		{
			if (this.challengeTimes == i)
			{
				this.Viewer.ChallengeTimes[i].SetActive(true);
			}
			else
			{
				this.Viewer.ChallengeTimes[i].SetActive(false);
			}
		}
		if (this.isSweep)
		{
			// Old timers are cancelled first so repeated replies do not stack a second TimerCount
			// or poll loop.
			base.CancelInvoke("TimerCount");
			this.refreshCoolTime();
			this.Viewer.CancelSweepBtn.gameObject.SetActive(true);
			this.Viewer.SweepBtn.gameObject.SetActive(false);
			base.CancelInvoke("sendSweepRequest");
			// Polls every 30 seconds while the sweep runs; sendSweepRequest stops itself once
			// isSweep is false.
			base.InvokeRepeating("sendSweepRequest", 30f, 30f);
			this.Viewer.SweepCoolTime.gameObject.SetActive(true);
		}
		else
		{
			this.Viewer.SweepCoolTime.gameObject.SetActive(false);
			this.Viewer.CancelSweepBtn.gameObject.SetActive(false);
			this.Viewer.SweepBtn.gameObject.SetActive(true);
		}
		this.FinishCoast = this.maxLayer - this.currentLayer;
		this.Viewer.FreeReset.text = "剩余免费重置次数：" + this.FreeReset;
		this.Viewer.FinishCost.text = string.Concat(this.FinishCoast, string.Empty);
		this.mysteryData = (json["content"]["usertower"]["mysterydata"] as SimpleJSON.JSONArray);
		// The mystery panel is offered only when the server lists at least one entry.
		if (this.mysteryData.Count <= 0)
		{
			this.Viewer.MysteryLayer.SetActive(false);
		}
		else
		{
			this.Viewer.MysteryLayer.SetActive(true);
			this.Viewer.MysteryLayerCount.text = string.Concat(this.mysteryData.Count, string.Empty);
		}
		// Runs last so the labels read the counters just parsed.
		this.refreshUserInfo();
		this.loadTower();
	}

	/// <summary>
	/// This list must match the one in Destroy, or listeners stay registered after teardown.
	/// </summary>
	private void addPhpListener()
	{
		EventCenter.instance().asyn_add(this, "Php_33_1");
		EventCenter.instance().asyn_add(this, "Php_33_2");
		EventCenter.instance().asyn_add(this, "Php_33_3");
		EventCenter.instance().asyn_add(this, "Php_33_4");
		EventCenter.instance().asyn_add(this, "Php_33_5");
		EventCenter.instance().asyn_add(this, "Php_33_6");
		EventCenter.instance().asyn_add(this, "Php_33_7");
		EventCenter.instance().asyn_add(this, "Php_33_9");
		EventCenter.instance().asyn_add(this, "Php_33_11");
		EventCenter.instance().asyn_add(this, "Php_33_1_error");
		EventCenter.instance().asyn_add(this, "Php_33_2_error");
		EventCenter.instance().asyn_add(this, "Php_33_3_error");
		EventCenter.instance().asyn_add(this, "Php_33_4_error");
		EventCenter.instance().asyn_add(this, "Php_33_5_error");
		EventCenter.instance().asyn_add(this, "Php_33_6_error");
		EventCenter.instance().asyn_add(this, "Php_33_7_error");
		EventCenter.instance().asyn_add(this, "Php_33_9_error");
		EventCenter.instance().asyn_add(this, "Php_33_11_error");
	}

	/// <summary>
	/// Reverses addPhpListener; call it when the screen closes.
	/// </summary>
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_33_1");
		EventCenter.instance().remove(this, "Php_33_2");
		EventCenter.instance().remove(this, "Php_33_3");
		EventCenter.instance().remove(this, "Php_33_4");
		EventCenter.instance().remove(this, "Php_33_5");
		EventCenter.instance().remove(this, "Php_33_6");
		EventCenter.instance().remove(this, "Php_33_7");
		EventCenter.instance().remove(this, "Php_33_9");
		EventCenter.instance().remove(this, "Php_33_11");
		EventCenter.instance().remove(this, "Php_33_1_error");
		EventCenter.instance().remove(this, "Php_33_2_error");
		EventCenter.instance().remove(this, "Php_33_3_error");
		EventCenter.instance().remove(this, "Php_33_4_error");
		EventCenter.instance().remove(this, "Php_33_5_error");
		EventCenter.instance().remove(this, "Php_33_6_error");
		EventCenter.instance().remove(this, "Php_33_7_error");
		EventCenter.instance().remove(this, "Php_33_9_error");
		EventCenter.instance().remove(this, "Php_33_11_error");
	}

	/// <summary>
	/// Most buttons route to on_click with a name key in their EventData; both challenge buttons go
	/// to challenge, and the sweep cancel and close buttons share "sweepCancel". Calling this twice
	/// adds every delegate twice.
	/// </summary>
	public void addClickEvent()
	{
		this.Viewer.TowerRewardBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "towerReward")));
		this.Viewer.TowerRewardCloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "closeTowerReward")));
		this.Viewer.RewardBoxBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "rewardBox")));
		this.Viewer.GetRewardConfirmBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "get_reward_confirm")));
		this.Viewer.GetRwardCloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "get_reward_close")));
		this.Viewer.ChallengeBtn.onClick.Add(new EventDelegate(this, "challenge", new EventData(this, null)));
		this.Viewer.ChallengeBtn2.onClick.Add(new EventDelegate(this, "challenge", new EventData(this, null)));
		this.Viewer.FinishBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "finishImedially")));
		this.Viewer.ResetBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "reset")));
		this.Viewer.MysteryLayerBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "clickMysteryLayer")));
		this.Viewer.MysteryLayerCloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "closeMysteryLayer")));
		this.Viewer.RankingBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "openRanking")));
		this.Viewer.BuyMysteryBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "buyMystery")));
		this.Viewer.SweepBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "sweep")));
		this.Viewer.CancelSweepBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "cancel_sweep")));
		this.Viewer.SweepConfirmBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "sweepConfirm")));
		this.Viewer.SweepCancelBten.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "sweepCancel")));
		this.Viewer.SweepCloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "sweepCancel")));
	}

	/// <summary>
	/// Ranking window close callback; restores the marker flag hidden when the ranking opened.
	/// </summary>
	private void on_rank_close()
	{
		this.showBattleFlag();
	}

	/// <summary>
	/// Dispatches on the name key each button was given in addClickEvent; unknown keys do nothing.
	/// </summary>
	private void on_click(EventData e)
	{
		string clickName = e.Name;
		switch (clickName)
		{
		case "towerReward":
			this.Viewer.TowerReward.SetActive(true);
			this.loadReward();
			break;
		case "closeTowerReward":
			this.Viewer.TowerReward.SetActive(false);
			this.destroyRewardItem();
			break;
		case "finishImedially":
		{
			this.tips = this.showTipPanel();
			// The cost is recomputed here from maxLayer - currentLayer, the same value as
			// FinishCoast.
			string msg = "立即完成将花费你" + (this.maxLayer - this.currentLayer) + "钻石，你确定要继续吗";
			this.tips.init("提示", msg);
			this.tips.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_tipConfirm_click", new EventData(this, "finish")));
			this.tips.CancelBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			this.tips.CloseBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			break;
		}
		case "clickMysteryLayer":
		{
			this.Viewer.MysteryLayerPanel.gameObject.SetActive(true);
			// One item per mystery entry; the grid is repositioned after each one is added.
			for (int i = 0; i < this.mysteryData.Count; i++)
			{
				Transform item = UnityEngine.Object.Instantiate(this.Viewer.MysteryLayerItem) as Transform;
				item.parent = this.Viewer.MysteryLayerGrid.transform;
				item.localScale = Vector3.one;
				this.Viewer.MysteryLayerGrid.Reposition();
				TrialMysteryItem trialMysteryItem = item.GetComponent<TrialMysteryItem>();
				trialMysteryItem.root = this._root;
				int mysteryLayer = int.Parse(this.mysteryData[i][0]);
				int timeCount = int.Parse(this.mysteryData[i][4]);
				int cost = int.Parse(this.mysteryData[i][3]);
				trialMysteryItem.init();
				trialMysteryItem.setInfo(mysteryLayer, timeCount, cost);
				this.trialMysteryItemList.Add(trialMysteryItem);
			}
			break;
		}
		case "closeMysteryLayer":
			this.Viewer.MysteryLayerPanel.gameObject.SetActive(false);
			for (int j = 0; j < this.trialMysteryItemList.Count; j++)
			{
				TrialMysteryItem trialMysteryItem2 = this.trialMysteryItemList[j] as TrialMysteryItem;
				trialMysteryItem2.destroy();
			}
			this.trialMysteryItemList.Clear();
			break;
		case "reset":
		{
			this.tips = this.showTipPanel();
			string msg2;
			// Diamonds are quoted only when free resets are used up and a paid one remains; with
			// both at 0 the plain message is shown.
			if (this.FreeReset == 0 && this.moneyRest != 0)
			{
				msg2 = "免费重置次数已经用完，此次重置将花费你" + 200 * this.moneyRest + "钻石";
			}
			else
			{
				msg2 = "重置将恢复你的挑战次数，并重置回一层，确定要重置吗";
			}
			this.tips.init("提示", msg2);
			this.tips.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_tipConfirm_click", new EventData(this, "reset")));
			this.tips.CancelBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			this.tips.CloseBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			break;
		}
		case "openRanking":
		{
			// Opens ranking type 6 and hides the current layer's flag until on_rank_close restores
			// it.
			C_RankingWindow c_RankingWindow = new C_RankingWindow();
			this._root.MVCManagerInc.add_control("C_RankingWindow", c_RankingWindow);
			c_RankingWindow.Modeler.setView(true);
			c_RankingWindow.Modeler.setRankingType(6);
			c_RankingWindow.Modeler.OnClose = new M_RankingWindow.OnCloseClick(this.on_rank_close);
			this.hideBattleFlag();
			break;
		}
		case "buyMystery":
		{
			this.tips = this.showTipPanel();
			SimpleJSON.JSONNode userInfo = this._root.UserInfo;
			int vipLevel = int.Parse(userInfo["vip"]);
			string sql = "SELECT * FROM sg_vip WHERE id=" + vipLevel;
			SQLiteQuery query = new SQLiteQuery(this._root.ConnDBInc.DB, sql);
			int buyTimes = 0;
			// Keeps the last row's value; with no matching VIP row buyTimes stays 0.
			while (query.Step())
			{
				buyTimes = query.GetInteger("towerbuymysteries");
			}
			string msg3 = string.Concat(new object[]
			{
				"花费钻石将随机召唤出神秘层是否花费50钻石召唤?\n您当前是VIP",
				vipLevel,
				",今日可购买",
				buyTimes,
				"次 "
			});
			this.tips.init("提示", msg3);
			this.tips.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_tipConfirm_click", new EventData(this, "buyMystery")));
			this.tips.CancelBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			this.tips.CloseBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			break;
		}
		case "sweep":
			this.Viewer.SweepPanel.SetActive(true);
			this.Viewer.SweepMaxLayer.text = string.Concat(this.maxLayer, string.Empty);
			break;
		case "sweepConfirm":
		{
			SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
			request["code"] = "33-3";
			request["data"] = new SimpleJSON.JSONClass();
			// The request carries maxLayer as a string.
			request["data"]["max_tower_id"] = string.Concat(this.maxLayer, string.Empty);
			this._root.NetProxyInc.send_to_socket_php(request, true);
			this.Viewer.SweepPanel.SetActive(false);
			break;
		}
		case "sweepCancel":
			this.Viewer.SweepPanel.SetActive(false);
			break;
		case "rewardBox":
		{
			this.Viewer.GetRwardPanel.SetActive(true);
			// Items are rebuilt only on every fifth layer; on other layers the panel opens with
			// whatever items it already holds.
			if (this.currentLayer % 5 == 0)
			{
				this.destroyGetReward();
				string sql = "SELECT  * FROM sg_tower WHERE id=" + this.currentLayer;
				SQLiteQuery query = new SQLiteQuery(this._root.ConnDBInc.DB, sql);
				string dropItems = string.Empty;
				while (query.Step())
				{
					dropItems = query.GetString("drop_item_ids");
				}
				// An empty drop_item_ids splits into one empty string, so one icon is still built
				// with an empty id.
				string[] itemIds = dropItems.Split(new char[]
				{
					','
				});
				for (int i = 0; i < itemIds.Length; i++)
				{
					Transform rewardItem = UnityEngine.Object.Instantiate(this.Viewer.GetRewardItem) as Transform;
					rewardItem.transform.parent = this.Viewer.GetRwardPanel.transform.Find("Panel");
					// Icons step 110 units right from x = -180, e.g. three items at -180, -70 and
					// 40.
					rewardItem.localPosition = new Vector3((float)(-180 + i * 110), 15f, 0f);
					rewardItem.localScale = Vector3.one;
					C_CommonIcon commonIcon = new C_CommonIcon();
					commonIcon.Build(rewardItem.gameObject, base.transform);
					commonIcon.Modeler.setRewardInfo(itemIds[i]);
					this.getRewardItem.Add(rewardItem.GetComponent<TrialRewardItemChild>());
				}
			}
			break;
		}
		case "get_reward_confirm":
			this.Viewer.GetRwardPanel.SetActive(false);
			break;
		case "get_reward_close":
			this.Viewer.GetRwardPanel.SetActive(false);
			break;
		case "cancel_sweep":
		{
			SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
			request["code"] = "33-11";
			request["data"] = string.Empty;
			this._root.NetProxyInc.send_to_socket_php(request, true);
			break;
		}
		}
	}

	/// <summary>
	/// With no challenges left a purchase prompt opens; otherwise a 33-2 battle request goes
	/// through C_BattleProxy for round 1 and checkNextNode is announced.
	/// </summary>
	private void challenge()
	{
		if (this.challengeTimes <= 0)
		{
			this.tips = this.showTipPanel();
			string msg = "花费" + 10 * (this.buyChallengeTimes + 1) + "钻石可增加1次挑战次数，是否购买挑战次数？";
			this.tips.init("提示", msg);
			this.tips.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_tipConfirm_click", new EventData(this, "buyChallenge")));
			this.tips.CancelBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
			this.tips.CloseBtn.onClick.Add(new EventDelegate(this, "on_tipCancel_click", new EventData(this, "cancel")));
		}
		else
		{
			SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
			request["code"] = "33-2";
			request["round"].AsInt = 1;
			request["name"] = this.iconLayerName;
			this._root.MVCManagerInc.send("C_BattleProxy", "get_data", request);
			EventCenter.instance().asyn_send(this, "checkNextNode", null);
		}
	}

	/// <summary>
	/// Maps each confirm key to a request code: finish 33-4, reset 33-5, buyMystery 33-6,
	/// buyChallenge 33-9. A null or unknown key sends nothing.
	/// </summary>
	private void on_tipConfirm_click(EventData e)
	{
		string confirmName = e.Name;
		if (confirmName != null)
		{
			if (confirmName == "finish")
			{
				SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
				request["code"] = "33-4";
				request["data"] = new SimpleJSON.JSONClass();
				request["data"] = string.Empty;
				this._root.NetProxyInc.send_to_socket_php(request, true);
				return;
			}
			if (confirmName == "reset")
			{
				SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
				request["code"] = "33-5";
				request["data"] = string.Empty;
				this._root.NetProxyInc.send_to_socket_php(request, true);
				return;
			}
			if (confirmName == "buyMystery")
			{
				SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
				request["code"] = "33-6";
				request["data"] = string.Empty;
				this._root.NetProxyInc.send_to_socket_php(request, true);
				return;
			}
			if (confirmName == "buyChallenge")
			{
				SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
				request["code"] = "33-9";
				request["data"] = string.Empty;
				this._root.NetProxyInc.send_to_socket_php(request, true);
				return;
			}
		}
	}

	/// <summary>
	/// Closes the panel through its own close handler and drops the reference.
	/// </summary>
	private void on_tipCancel_click(EventData e)
	{
		this.tips.on_Close_Click(e);
		this.tips = null;
	}

	/// <summary>
	/// Requests the full tower state; the reply arrives at Php_33_1 and is handled as tag 1.
	/// </summary>
	private void sendPHP33_1()
	{
		SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
		request["code"] = "33-1";
		request["data"] = string.Empty;
		this._root.NetProxyInc.send_to_socket_php(request, true);
	}

	/// <summary>
	/// Invoked every 30 seconds; once the sweep ends, CancelInvoke with no argument stops every
	/// pending invoke on this behaviour, TimerCount included.
	/// </summary>
	private void sendSweepRequest()
	{
		if (this.isSweep)
		{
			this.sendPHP33_1();
		}
		else
		{
			base.CancelInvoke();
		}
	}

	private void destroyGetReward()
	{
		if (this.getRewardItem != null)
		{
			for (int i = 0; i < this.getRewardItem.Count; i++)
			{
				TrialRewardItemChild trialRewardItemChild = this.getRewardItem[i] as TrialRewardItemChild;
				trialRewardItemChild.Destroy();
			}
		}
		this.getRewardItem.Clear();
	}

	/// <summary>
	/// tag is set before initData because initData branches on it.
	/// </summary>
	private void Php_33_1(EventData e)
	{
		this.tag = 1;
		this.initData(e);
	}

	public void Php_33_2(EventData e)
	{
		this.tag = 2;
		this.initData(e);
	}

	public void Php_33_3(EventData e)
	{
		this.tag = 3;
		this.initData(e);
	}

	public void Php_33_4(EventData e)
	{
		this.tag = 4;
		this.initData(e);
	}

	/// <summary>
	/// The success tip shows before the view is rebuilt.
	/// </summary>
	public void Php_33_5(EventData e)
	{
		this.tag = 5;
		SceneConfig.instance().show_systemTips("重置成功");
		this.initData(e);
	}

	/// <summary>
	/// Leaves tag unchanged, so initData repeats the previous reply's branch.
	/// </summary>
	public void Php_33_6(EventData e)
	{
		SceneConfig.instance().show_systemTips("购买成功");
		this.initData(e);
	}

	/// <summary>
	/// The mystery panel is closed and its items destroyed after the state refresh.
	/// </summary>
	public void Php_33_7(EventData e)
	{
		this.initData(e);
		this.Viewer.MysteryLayerPanel.gameObject.SetActive(false);
		for (int i = 0; i < this.trialMysteryItemList.Count; i++)
		{
			TrialMysteryItem trialMysteryItem = this.trialMysteryItemList[i] as TrialMysteryItem;
			trialMysteryItem.destroy();
		}
		this.trialMysteryItemList.Clear();
	}

	public void Php_33_9(EventData e)
	{
		this.initData(e);
	}

	/// <summary>
	/// Reply to the cancel-sweep request 33-11.
	/// </summary>
	public void Php_33_11(EventData e)
	{
		SceneConfig.instance().show_systemTips("扫荡的奖励已经发送到领奖中心，请前往领取");
		this.initData(e);
	}

	/// <summary>
	/// Failure replies are accepted and ignored, so the view keeps its last state.
	/// </summary>
	public void Php_33_1_error(EventData e)
	{
	}

	public void Php_33_2_error(EventData e)
	{
	}

	public void Php_33_3_error(EventData e)
	{
	}

	public void Php_33_4_error(EventData e)
	{
	}

	public void Php_33_5_error(EventData e)
	{
	}

	public void Php_33_6_error(EventData e)
	{
	}

	public void Php_33_7_error(EventData e)
	{
	}

	public void Php_33_8_error(EventData e)
	{
	}

	public void Php_33_9_error(EventData e)
	{
	}

	/// <summary>
	/// Fills the current layer's labels from its sg_tower row; with no row the labels keep their
	/// previous text. box == 1 shows the reward box and the second background.
	/// </summary>
	private void loadTower()
	{
		string sql = "SELECT * FROM sg_tower WHERE id=" + this.currentLayer;
		SQLiteQuery query = new SQLiteQuery(this._root.ConnDBInc.DB, sql);
		while (query.Step())
		{
			string condition = query.GetString("passcondition");
			int copper = query.GetInteger("copper");
			int heroSoul = query.GetInteger("herosoul");
			this.iconLayerName = query.GetString("name");
			int box = query.GetInteger("box");
			string icon = query.GetString("icon");
			this.Viewer.CurrentLayer.text = "第" + this.currentLayer + "层";
			this.Viewer.Copper.text = string.Concat(copper, string.Empty);
			this.Viewer.HeroSoul.text = string.Concat(heroSoul, string.Empty);
			this.Viewer.RewardBoxLayer.text = "第" + this.currentLayer + "层";
			this.Viewer.IconLayer.text = this.iconLayerName;
			this.Viewer.Condition.text = this.getCondition(condition);
			if (box == 1)
			{
				this.Viewer.RewardBox.SetActive(true);
				this.Viewer.IconBg2.spriteName = "a006a";
				this.Viewer.IconBg2.gameObject.SetActive(true);
				this.Viewer.IconBg1.gameObject.SetActive(false);
			}
			else
			{
				this.Viewer.RewardBox.SetActive(false);
				this.Viewer.IconBg1.spriteName = "a005";
				this.Viewer.IconBg2.gameObject.SetActive(false);
				this.Viewer.IconBg1.gameObject.SetActive(true);
			}
			this.Viewer.Icon.spriteName = icon;
		}
	}

	/// <summary>
	/// Same layout for the next layer's preview; it also replaces iconLayerName with that layer's
	/// name.
	/// </summary>
	private void setNextLayerInfo()
	{
		string sql = "SELECT * FROM sg_tower WHERE id=" + (this.currentLayer + 1);
		SQLiteQuery query = new SQLiteQuery(this._root.ConnDBInc.DB, sql);
		while (query.Step())
		{
			this.iconLayerName = query.GetString("name");
			int box = query.GetInteger("box");
			string icon = query.GetString("icon");
			this.Viewer.NextIconLayer.text = this.iconLayerName;
			this.Viewer.NextIcon.spriteName = icon;
			if (box == 1)
			{
				this.Viewer.NextIconBg2.spriteName = "a006a";
				this.Viewer.NextIconBg2.gameObject.SetActive(true);
				this.Viewer.NextIconBg1.gameObject.SetActive(false);
			}
			else
			{
				this.Viewer.NextIconBg1.spriteName = "a005";
				this.Viewer.NextIconBg2.gameObject.SetActive(false);
				this.Viewer.NextIconBg1.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Builds one entry per layer with box = 1, in ascending id order; each entry is repositioned
	/// as it is added.
	/// </summary>
	private void loadReward()
	{
		string sql = "SELECT id,drop_item_ids  FROM sg_tower WHERE  box=1 ORDER BY id ASC";
		SQLiteQuery query = new SQLiteQuery(this._root.ConnDBInc.DB, sql);
		while (query.Step())
		{
			Transform item = UnityEngine.Object.Instantiate(this.Viewer.TowerRewardItem) as Transform;
			item.parent = this.Viewer.TowerRewardGrid.transform;
			item.localScale = Vector3.one;
			C_TrialRewardItem c_TrialRewardItem = new C_TrialRewardItem();
			c_TrialRewardItem.Build(item.gameObject, base.transform);
			c_TrialRewardItem.Modeler.init(query.GetInteger("id"), query.GetString("drop_item_ids"));
			this.controlerList.Add(c_TrialRewardItem);
			this.Viewer.TowerRewardGrid.Reposition();
			this.Viewer.TowerRewardScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// The label order is strength, copper, gold; copper comes before gold.
	/// </summary>
	private void refreshUserInfo()
	{
		SimpleJSON.JSONNode userInfo = this._root.UserInfo;
		string strength = userInfo["strength"];
		string gold = userInfo["gold"];
		string copper = userInfo["copper"];
		this.Viewer.UserInfo[0].text = strength;
		this.Viewer.UserInfo[1].text = copper;
		this.Viewer.UserInfo[2].text = gold;
	}

	/// <summary>
	/// The condition text is "type|value"; empty means the default goal. Type 2 divides by 100 with
	/// integer division, e.g. 8050 gives 80%. Unknown types return an empty string. The bracketed
	/// prefix is an NGUI colour tag.
	/// </summary>
	private string getCondition(string _condition)
	{
		string result = string.Empty;
		if (_condition == string.Empty)
		{
			result = "[00ff00]消灭全部部队";
		}
		else
		{
			string conditionType = _condition.Split(new char[]
			{
				'|'
			})[0];
			string conditionValue = _condition.Split(new char[]
			{
				'|'
			})[1];
			switch (conditionType)
			{
			case "1":
				result = "[00ff00]战斗回合数不超过" + conditionValue + "回合";
				break;
			case "2":
				result = "[00ff00]全体精灵血量不少于" + int.Parse(conditionValue) / 100 + "%";
				break;
			case "4":
				result = "[00ff00]死亡人数不超过" + conditionValue;
				break;
			}
		}
		return result;
	}

	private void destroyRewardItem()
	{
		for (int i = 0; i < this.controlerList.Count; i++)
		{
			C_TrialRewardItem c_TrialRewardItem = this.controlerList[i] as C_TrialRewardItem;
			c_TrialRewardItem.Destroy();
		}
		this.controlerList.Clear();
	}

	/// <summary>
	/// Each call builds a fresh panel under the NGUI root at the origin with unit scale.
	/// </summary>
	private TipPanel showTipPanel()
	{
		Transform panel = UnityEngine.Object.Instantiate(this.Viewer.TipPanel) as Transform;
		panel.parent = SceneConfig.instance().NGUIRoot;
		panel.localScale = new Vector3(1f, 1f, 1f);
		panel.localPosition = new Vector3(0f, 0f, 0f);
		return panel.GetComponent<TipPanel>();
	}

	/// <summary>
	/// With no cooldown the label is cleared; otherwise the ticker starts at once and repeats every
	/// second.
	/// </summary>
	private void refreshCoolTime()
	{
		if (this.sweepCoolTime == 0)
		{
			this.Viewer.SweepCoolTime.text = string.Empty;
		}
		else
		{
			base.InvokeRepeating("TimerCount", 0f, 1f);
		}
	}

	/// <summary>
	/// Shows the value, then decrements it, e.g. 3 shows 3, 2, 1 and the next tick clears the label
	/// and stops.
	/// </summary>
	private void TimerCount()
	{
		if (this.sweepCoolTime <= 0)
		{
			this.Viewer.SweepCoolTime.text = string.Empty;
			base.CancelInvoke("TimerCount");
		}
		else
		{
			this.Viewer.SweepCoolTime.text = StringUtil.getFormatTime(this.sweepCoolTime);
			this.sweepCoolTime--;
		}
	}

	/// <summary>
	/// Builds three markers: the bottom one for layer (flagged as the battle target), then layer +
	/// 1 and layer + 2. x alternates between -96 and 68, and y rises 252 then 236.
	/// </summary>
	private void initPoint(int layer)
	{
		Transform bottom = UnityEngine.Object.Instantiate(this.Viewer.PointPrefab) as Transform;
		bottom.parent = this.Viewer.ScrollBg;
		bottom.localScale = Vector3.one;
		bottom.localPosition = new Vector3(-96f, 48f, 0f);
		TrialTowerPoint bottomPoint = bottom.GetComponent<TrialTowerPoint>();
		bottomPoint.setInfo(layer);
		bottomPoint.setBattleState();
		this.PointList.Add(bottom);
		Transform middle = UnityEngine.Object.Instantiate(this.Viewer.PointPrefab) as Transform;
		middle.parent = this.Viewer.ScrollBg;
		middle.localScale = Vector3.one;
		middle.localPosition = new Vector3(68f, 300f, 0f);
		middle.GetComponent<TrialTowerPoint>().setInfo(1 + layer);
		this.PointList.Add(middle);
		Transform top = UnityEngine.Object.Instantiate(this.Viewer.PointPrefab) as Transform;
		top.parent = this.Viewer.ScrollBg;
		top.localScale = Vector3.one;
		top.localPosition = new Vector3(-96f, 536f, 0f);
		top.GetComponent<TrialTowerPoint>().setInfo(2 + layer);
		this.PointList.Add(top);
		this.isNeedInit = false;
	}

	/// <summary>
	/// Adds one marker for layer at position and appends it as the new top of PointList.
	/// </summary>
	private void InstantiatePoint(int layer, Vector3 position)
	{
		Transform point = UnityEngine.Object.Instantiate(this.Viewer.PointPrefab) as Transform;
		point.parent = this.Viewer.ScrollBg;
		point.localScale = Vector3.one;
		point.localPosition = position;
		point.GetComponent<TrialTowerPoint>().setInfo(layer);
		this.PointList.Add(point);
	}

	/// <summary>
	/// Waits 0.2 s, tweens the background down over 0.5 s (250 on odd layers, 236 on even), then
	/// waits 0.7 s so the tween is done before the markers change.
	/// </summary>
	private IEnumerator battleMove()
	{
		yield return new WaitForSeconds(0.2f);
		Vector3 ScrPosition = this.Viewer.ScrollBg.localPosition;
		if (this.currentLayer % 2 == 1)
		{
			TweenPosition.Begin(this.Viewer.ScrollBg.gameObject, 0.5f, new Vector3(0f, ScrPosition.y - 250f, 0f));
		}
		else
		{
			TweenPosition.Begin(this.Viewer.ScrollBg.gameObject, 0.5f, new Vector3(0f, ScrPosition.y - 236f, 0f));
		}
		yield return new WaitForSeconds(0.7f);
		// Drops the bottom marker and flags the new bottom one as the battle target.
		UnityEngine.Object.Destroy(this.PointList[0].gameObject);
		this.PointList.RemoveAt(0);
		this.PointList[0].GetComponent<TrialTowerPoint>().setBattleState();
		// 486 is 250 + 236, two steps above the new bottom, e.g. a bottom at y 300 places layer
		// currentLayer + 2 at y 786.
		Vector3 newPointPosition = new Vector3(0f, 486f, 0f) + this.PointList[0].localPosition;
		this.InstantiatePoint(this.currentLayer + 2, newPointPosition);
		// Two background tiles leapfrog: one that has reached DestroySprite's height or below is
		// moved up to InstantiateSprte's position.
		for (int i = 0; i < 2; i++)
		{
			Vector3 position = this.Viewer.ScrollSprites[i].position;
			Vector3 position2 = this.Viewer.DestroySprite.position;
			if (position.y <= position2.y)
			{
				this.Viewer.ScrollSprites[i].position = this.Viewer.InstantiateSprte.position;
			}
		}
		yield break;
	}

	/// <summary>
	/// Restores the starting scroll and puts the two tiles at y 204 and 2129.
	/// </summary>
	private void resetBgPosition()
	{
		this.Viewer.ScrollBg.localPosition = Vector3.zero;
		this.Viewer.ScrollSprites[0].localPosition = new Vector3(0f, 204f, 0f);
		this.Viewer.ScrollSprites[1].localPosition = new Vector3(0f, 2129f, 0f);
	}

	/// <summary>
	/// Destroys every marker and empties the list, ready for initPoint.
	/// </summary>
	private void destroyPoint()
	{
		for (int i = 0; i < this.PointList.Count; i++)
		{
			UnityEngine.Object.Destroy(this.PointList[i].gameObject);
		}
		this.PointList.Clear();
	}

	/// <summary>
	/// PointList[0] is the bottom marker, so this needs at least one marker built.
	/// </summary>
	private void hideBattleFlag()
	{
		this.PointList[0].GetComponent<TrialTowerPoint>().hideBattleState();
	}

	private void showBattleFlag()
	{
		this.PointList[0].GetComponent<TrialTowerPoint>().setBattleState();
	}
}
