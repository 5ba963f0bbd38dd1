/*
 * Runs the boss-fight screen. init wires the viewer buttons, subscribes to the server and socket
 * events, then requests the fight state with code "35-1". Each reply handler reads the "content"
 * node into fields and labels. FightStage, Fighting, BossFightId and BossMaxHp, set by
 * initMainView, steer later requests and countdowns. Three InvokeRepeating timers count down from
 * server-given seconds, measured against Time.realtimeSinceStartup. canFight and canBuff gate
 * attack clicks and copper inspire clicks. Destroy drops every subscription and cancels all
 * timers.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;

public class M_BossFight : ModelBase
{
		public V_BossFight Viewer;
		public C_BossFight Controler;
		/// <summary>
		/// True only after a status of "inprogress". on_Fight_click ignores every click while
		/// false, and the relive and buff timers stop themselves once it is false.
		/// </summary>
		private bool Fighting;
		/// <summary>
		/// Seconds left as reported by the server at the moment stored in ActivityBlank. It counts
		/// to the start in "prepare" and to the end in "inprogress".
		/// </summary>
		private int RemainTime;
		private int BossFightId;
		/// <summary>
		/// Previous fight's id, used for the rank request whenever the stage is not "inprogress".
		/// </summary>
		private int LastFightId;
		private int VipLevel;
		private List<C_BossFightRank> controlList;

		/// <summary>
		/// Holds "prepare", "inprogress" or "finished" as set by initMainView and initSocketData;
		/// empty until the first reply.
		/// </summary>
		private string FightStage = string.Empty;

		/// <summary>
		/// Replaced wholesale by each 35-5 reply before initRankList builds rows from it.
		/// </summary>
		private JSONArray rankList = new JSONArray ();

		/// <summary>
		/// Revive cooldown in seconds, paired with FightBlank. Php_35_4 zeroes it, and the
		/// auto-fight toggle attacks at once only when it is 0.
		/// </summary>
		private int ReliveTime;
		private int BuffTime;
		private int ReliveCost;
		/// <summary>
		/// Either "copper" or "gold", sent as the "type" of the 35-3 request.
		/// </summary>
		private string InspireType = string.Empty;

		/// <summary>
		/// Cleared by every 35-2 reply and set again only by getReliveTime when the cooldown has
		/// run out.
		/// </summary>
		private bool canFight;
		/// <summary>
		/// False while the buff cooldown is running. Only copper inspiring checks it.
		/// </summary>
		private bool canBuff;

		/// <summary>
		/// Last damage push from the socket, shown through boss_Drop.
		/// </summary>
		private int BossDamage;
		private string BossDamageName;
		private int BossHp;
		private int BossMaxHp;

		/// <summary>
		/// Picks the socket path in bossAttack and makes getReliveTime attack again when the
		/// cooldown ends.
		/// </summary>
		private bool AutoFight = false;
		private bool AutoState = false;

		//外加的时间缓存
		private double ActivityBlank;
		/// <summary>
		/// Real-time stamp taken when BuffTime was received.
		/// </summary>
		private double BuffBlank;
		/// <summary>
		/// Real-time stamp taken when ReliveTime was received.
		/// </summary>
		private double FightBlank;

		/// <summary>
		/// Subscriptions are registered before getFightInfo sends, so the handlers are in place for
		/// its reply.
		/// </summary>
		public void init ()
		{
				Viewer.Return.onClick.Add (new EventDelegate (this, "on_CloseBtn_click", new EventData (this)));
				Viewer.FinishComfirm.onClick.Add (new EventDelegate (this, "on_Finish_click", new EventData (this)));
				Viewer.LatestRang.onClick.Add (new EventDelegate (this, "on_RankBtn_click", new EventData (this)));

				Viewer.RankClose.onClick.Add (new EventDelegate (this, "on_RankBtn_close", new EventData (this)));

				Viewer.StartFight.onClick.Add (new EventDelegate (this, "on_Start_click", new EventData (this)));
				// Three buttons share on_Fight_click. The payload string "Fight", "Relive" or
				// "FightAuto" selects the branch.
				Viewer.FightBtn.onClick.Add (new EventDelegate (this, "on_Fight_click", new EventData (this, null, "Fight")));
				Viewer.ReliveBtn.onClick.Add (new EventDelegate (this, "on_Fight_click", new EventData (this, null, "Relive")));
				Viewer.FightAutoBtn.onClick.Add (new EventDelegate (this, "on_Fight_click", new EventData (this, null, "FightAuto")));

				Viewer.CoinBtn.onClick.Add (new EventDelegate (this, "on_Addition_click", new EventData (this, null, "CoinAddition")));
				Viewer.GoldBtn.onClick.Add (new EventDelegate (this, "on_Addition_click", new EventData (this, null, "GoldAddition")));

				// Cancel and close both send "AutoExitCancle", which only hides the exit dialog.
				Viewer.ComfirmExit.onClick.Add (new EventDelegate (this, "on_Auto_exit", new EventData (this, null, "AutoExitComfirm")));
				Viewer.CancleExit.onClick.Add (new EventDelegate (this, "on_Auto_exit", new EventData (this, null, "AutoExitCancle")));
				Viewer.ExitClose.onClick.Add (new EventDelegate (this, "on_Auto_exit", new EventData (this, null, "AutoExitCancle")));
				EventCenter.instance ().asyn_add (this, "Php_35_1");//获取战况面板
				EventCenter.instance ().asyn_add (this, "Php_35_2");//获得战斗结果
				EventCenter.instance ().asyn_add (this, "Php_35_3");//获得鼓舞
				EventCenter.instance ().asyn_add (this, "Php_35_4");//获得复活
				EventCenter.instance ().asyn_add (this, "Php_35_5");//获得排行榜

				EventCenter.instance ().asyn_add (this, "Php_35_6");//获得boss战斗信息

			   EventCenter.instance ().asyn_add (this, "Socket_35_2");//获得boss信息
			   EventCenter.instance ().asyn_add (this, "Socket_35_1");//战况刷新

				EventCenter.instance ().asyn_add (this, "Php_35_3_error");

				// Keeps each rank row's controller so destroyItem can tear the rows down before a
				// new list is built.
				controlList = new List<C_BossFightRank> ();
				canFight = true;
				canBuff = true;


				AutoFight = false;

				initUserInfo ();

				getFightInfo ();

		}

		//获取boss协议
		public void getFightInfo ()
		{
				JSONNode request = new JSONClass ();
		
				request ["code"] = "35-1";
				request ["data"] = string.Empty;
		
				_root.NetProxyInc.send_to_socket_php (request, true);
		}

		//boss攻击
		public void bossAttack ()
		{

				JSONNode request = new JSONClass ();

				request ["code"] = "35-2";

				if (AutoFight) {
						request ["data"] = new JSONClass ();
						request ["data"] ["bossfight_id"] = BossFightId + string.Empty;

						_root.NetProxyInc.send_to_socket_php (request, true);

				} else {

						request ["round"].AsInt = 1;
						request ["bossfight_id"] = BossFightId + string.Empty;

						_root.MVCManagerInc.send ("C_BattleProxy", "get_data", request);
						EventCenter.instance ().asyn_send (this, "checkNextNode");
				}



		}

		//获得鼓舞
		public void getInspire ()
		{
				JSONNode request = new JSONClass ();
		
				request ["code"] = "35-3";
		
				request ["data"] = new JSONClass ();
		
				request ["data"] ["bossfight_id"] = BossFightId + string.Empty;
		
				request ["data"] ["type"] = InspireType;
		
				_root.NetProxyInc.send_to_socket_php (request, true);
		}

		//进行复活
		public void getRelive ()
		{
				JSONNode request = new JSONClass ();

				request ["code"] = "35-4";

				request ["data"] = new JSONClass ();

				request ["data"] ["bossfight_id"] = BossFightId + string.Empty;

				_root.NetProxyInc.send_to_socket_php (request, true);
		}

		public void getRankList ()
		{
				JSONNode request = new JSONClass ();

				request ["code"] = "35-5";
		
				// While in progress the current fight is ranked; otherwise the previous one is.
				if (FightStage == "inprogress") {

						// SimpleJSON creates the missing "data" object when a key is assigned
						// through it.
						request ["data"] ["bossfight_id"] = BossFightId + string.Empty;
				} else {

						request ["data"] ["bossfight_id"] = LastFightId + string.Empty;
				}
		


				_root.NetProxyInc.send_to_socket_php (request, true);

				// Clears the existing rows and empties controlList, so the next initRankList
				// starts from nothing.
				destroyItem ();
		}


		/// <summary>
		/// Asks for the player's own record. Php_35_6 fills the stats and, once finished, the
		/// result panel.
		/// </summary>
		public void getBossFightInfo ()
		{
				JSONNode request = new JSONClass ();
		
				request ["code"] = "35-6";
		
				request ["data"] ["bossfight_id"] = BossFightId + string.Empty;
		
				_root.NetProxyInc.send_to_socket_php (request, true);
		}

		//获取战况面板
		public void Php_35_1 (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
		
				string bossInfo = (string)jsondata ["bossinfo"];
		
				// The string "null" means no boss is set up. The screen then shows a maintenance
				// tip and switches back to the Activity control instead of building the view.
				if (bossInfo == "null") {

						SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
						_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
						return;

				}
				initMainView (e);

		}
		/// <summary>
		/// Attack reply. Attacks stay blocked until getReliveTime finds no cooldown left, and the
		/// reward popup is shown only for manual attacks.
		/// </summary>
		public void Php_35_2 (EventData e)
		{
				canFight = false;
				initBossFightInfo (e);
				if (!AutoFight) {
					
						auto_fight_reward (e);
				}

		}
		/// <summary>
		/// Inspire reply: refreshes the purse, shows the result tip, then updates the stats, boss
		/// HP and player labels.
		/// </summary>
		public void Php_35_3 (EventData e)
		{
				Debug.Log ("Php_35_3" + e.Data);
				refresh_Purse (e);
				insprite_back (e);
				initBossFightInfo (e);
				refreshFightInfo (e);
				initUserInfo();
		}
		public void Php_35_4 (EventData e)
		{
				refresh_Purse (e);
				SceneConfig.instance ().show_systemTips ("复活成功！");

				initBossFightInfo (e);

				initUserInfo();

				// Zeroing after initBossFightInfo means the next getReliveTime tick sees no time
				// left. It then sets canFight and restores the attack label, even if the reply
				// carried remaining seconds.
				ReliveTime = 0;

		}

		public void Php_35_5 (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
		
				rankList = jsondata ["ranklist"] as JSONArray;
		
				initRankList ();	
		}

		public void Php_35_6 (EventData e)
		{
				initBossFightInfo (e);
				fight_result_init (e);
		}




		/// <summary>
		/// Status push from the socket.
		/// </summary>
		public void Socket_35_1 (EventData e)
		{
				initSocketData (e);
		}

		/// <summary>
		/// Per-hit boss HP push from the socket.
		/// </summary>
		public void Socket_35_2 (EventData e)
		{
				refresh_BossHp (e);
		}


		public void Php_35_3_error (EventData e)
		{

		}

		//初始化界面
		public void initMainView (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
		
				JSONNode prevbossinfo = jsondata ["prevbossinfo"];
		
				JSONNode bossinfo = jsondata ["bossinfo"];
		
		
		

				JSONArray lastfight = prevbossinfo ["lastfight"] as JSONArray;
		
				JSONArray frontthree = prevbossinfo ["frontthree"] as JSONArray;
		
		

				string tag = (string)bossinfo ["status"];

				if (tag + string.Empty == "prepare") {

						Fighting = false;
						FightStage = "prepare";
						// Kept so rank requests made before the next fight show the last one.
						LastFightId = prevbossinfo ["id"].AsInt;

						Viewer.LatestRang.transform.localPosition = new Vector3 (-225f, 330f, 0f);
						Viewer.Return.transform.localPosition = new Vector3 (225f, 330f, 0f);

						Viewer.BossNameBottom.text = (string)bossinfo ["name"];

						Viewer.BossNameSmallOne.text = (string)bossinfo ["name"];

						Viewer.BossNameSmallTwo.text = "[ffff00]挑战[ff00cc]" + (string)bossinfo ["name"] + "[ffff00]可获得[ff00cc]大量声望";

						Viewer.NextMonsterLevel.text = (string)bossinfo ["level"];

						Viewer.StartTime.text = (string)bossinfo ["starthour"];

						// Index 1 of lastfight and of each frontthree entry holds the name shown.
						// frontthree must have at least three entries.
						Viewer.LatestBlood.text = "上一轮击杀:" + (string)lastfight [1];
						Viewer.LatestWinner.text = "上一轮前三名:" + (string)frontthree [0] [1] + "、" + (string)frontthree [1] [1] + "、" + (string)frontthree [2] [1];

						Viewer.BeforTime.gameObject.transform.parent.gameObject.SetActive (true);
						Viewer.BeforTime.text = "00:00:00";


				

						RemainTime = bossinfo ["remainseconds"].AsInt;

						ActivityBlank = Time.realtimeSinceStartup;

						
						// The IsInvoking guard stops a second repeating timer from being stacked
						// when the view is rebuilt, for example after the start button.
						if (!IsInvoking ("getRemainTime")) {
								InvokeRepeating ("getRemainTime", 0f, 1f);
						}

						Viewer.PrepareTime.gameObject.SetActive (true);
						Viewer.DuringFight.gameObject.SetActive (false);

				} else if (tag == "inprogress") {

						Fighting = true;
						FightStage = "inprogress";
						Viewer.LatestRang.transform.localPosition = new Vector3 (-265f, 290f, 0f);
						Viewer.Return.transform.localPosition = new Vector3 (265f, 290f, 0f);
			
						RemainTime = bossinfo ["remainseconds"].AsInt;
			
						// The fight id and max HP must be set here before getBossFightInfo below.
						// initBossFightInfo and refresh_BossHp divide by BossMaxHp.
						BossFightId = bossinfo ["id"].AsInt;
			
						BossMaxHp = bossinfo ["totalhp"].AsInt;
			
						Viewer.CampName.text = (string)bossinfo ["name"] + string.Empty;
						Viewer.CampLevel.text = (string)bossinfo ["level"] + string.Empty;
			
			
			
			
						ActivityBlank = Time.realtimeSinceStartup;
			
			
			
						if (!IsInvoking ("getRemainTime")) {
								InvokeRepeating ("getRemainTime", 0f, 1f);
						}
			
			
						Viewer.BossHp.text = (string)bossinfo ["currenthp"] + "/" + (string)bossinfo ["totalhp"];
			
						Viewer.BossHpSprite.SetDimensions (getDimensions (bossinfo ["currenthp"].AsFloat, bossinfo ["totalhp"].AsFloat, 230), 23);
			
						Viewer.PrepareTime.gameObject.SetActive (false);
						Viewer.DuringFight.gameObject.SetActive (true);
						getBossFightInfo ();

				} else if (tag == "finished") {

						// The finished layout shows only the finish panel and starts no timers.
						FightStage = "finished";
						Fighting = false;
						Viewer.FinishPanel.gameObject.SetActive(true);

				}
		}

		//初始化玩家信息
		public void initUserInfo ()
		{
				JSONNode UserInfo = _root.UserInfo;
		
				Viewer.PlayerCoins.text = (string)UserInfo ["copper"];
		
				Viewer.PlayerGold.text = (string)UserInfo ["gold"];
		
				Viewer.PlayerPower.text = (string)UserInfo ["strength"];
		
		}

		public void initRankList ()
		{
				JSONNode jsonData = new JSONClass ();
				// Rows stack 115 units apart from y=218: row 0 sits at 218, row 1 at 103, row 2 at
				// -12.
				for (int i = 0; i < rankList.Count; i++) {
			
						jsonData = rankList [i] as JSONNode;
			
						Transform itemObj = Instantiate (Viewer.BossFightRank) as Transform;
						Transform itemParent = Viewer.FightRankScroll;
			
						itemObj.parent = itemParent;

						itemObj.localPosition = new Vector3 (0, 218 - 115 * i, 0);
						itemObj.localScale = Vector3.one;
			
			
			
						// Each row gets its own controller, built on the new instance and filled
						// with its zero-based index.
						C_BossFightRank rankControler = new C_BossFightRank ();
			
						rankControler.Build (itemObj.gameObject, this.transform);
			
						rankControler.Modeler.setItemInfo (i, jsonData);
			
			
						controlList.Add (rankControler);
			

				}
		
		}

		//初始化boss战斗信息
		public void initBossFightInfo (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
		
				JSONNode userbossfight = jsondata ["userbossfight"];
				Viewer.FightCount.text = (string)userbossfight ["attacks"];

				// Percent of max HP, formatted with two decimals. For example, 1500 damage of
				// 60000 gives "2.50".
				float persent = userbossfight["damages"].AsFloat * 100 / BossMaxHp;

				string exchange = persent.ToString("F2");

				Viewer.FightScore.text = (string)userbossfight ["damages"] +"("+exchange+"%)";

				Viewer.NowRank.text = (string)userbossfight ["ranking"] + string.Empty;
				// The shown revive cost is the server's revivegolds plus 10.
				Viewer.ReliveCost.text = (userbossfight ["revivegolds"].AsInt + 10) + string.Empty;
				Viewer.FightAddition.text = (string)userbossfight ["damagebuff"] + "%";

				// Timers are (re)started only for positive values. A zero leaves any running timer
				// and its flag as they are.
				if (userbossfight ["remainseconds"].AsInt > 0) {

						FightBlank = Time.realtimeSinceStartup;
						ReliveTime = userbossfight ["remainseconds"].AsInt;

						if (!IsInvoking ("getReliveTime")) {
								InvokeRepeating ("getReliveTime", 0f, 1f);
						}

				}

				if (userbossfight ["buffremainseconds"].AsInt > 0) {

						BuffBlank = Time.realtimeSinceStartup;

						BuffTime = userbossfight ["buffremainseconds"].AsInt;

						if (!IsInvoking ("getBuffColl")) {
								InvokeRepeating ("getBuffColl", 0f, 1f);
						}

				} else {
						Viewer.CoinTime.gameObject.SetActive (false);

				}

		}

		/// <summary>
		/// An "inprogress" push only reveals the start button and hides the pre-start countdown;
		/// the fight data loads when the button calls getFightInfo. A "finished" push ends auto
		/// mode, shows the killer from lastfight[1], and requests the player's record for the
		/// result panel.
		/// </summary>
		public void initSocketData (EventData e)
		{
				JSONNode jsonData = (e.Data as JSONNode) ["content"];
		
				JSONNode bossinfo = jsonData ["bossinfo"];
		
				string tag = (string)bossinfo ["status"];
		
		
				if (tag == "inprogress") {

						Fighting = true;
						FightStage = "inprogress";
						Viewer.BeforTime.gameObject.transform.parent.gameObject.SetActive (false);
						Viewer.StartFight.gameObject.SetActive(true);
				}

				if (tag == "finished") {
						Fighting = false;
						AutoFight = false;
						FightStage = "finished";


						JSONArray lastfight = bossinfo ["lastfight"] as JSONArray;
			
						Viewer.FinishName.text = (string)lastfight [1] + "击杀了魔神";
			
						Viewer.FinishPanel.gameObject.SetActive (true);

						getBossFightInfo ();

				}


		}





		//刷新攻击信息
		public void refreshFightInfo (EventData e)
		{
				// Reads HP from bossinfo in the reply, unlike refresh_BossHp, which uses the
				// cached BossMaxHp.
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
				JSONNode bossinfo = jsondata ["bossinfo"];
				Viewer.BossHp.text = (string)bossinfo ["currenthp"] + "/" + (string)bossinfo ["totalhp"];
				Viewer.BossHpSprite.SetDimensions (getDimensions (bossinfo ["currenthp"].AsFloat, bossinfo ["totalhp"].AsFloat, 230), 23);

		}

		/// <summary>
		/// "Fight" attacks only when canFight is set. "Relive" has no local check. "FightAuto"
		/// needs vip 5 or higher from _root.UserInfo and toggles AutoFight.
		/// </summary>
		public void on_Fight_click (EventData e)
		{

				if (!Fighting) {	
						return;
				}

			
				if (e.Data + string.Empty == "Fight") {
			
						if (canFight) {
								bossAttack ();
						}
						return;
				}

				if (e.Data + string.Empty == "Relive") {
			
						getRelive ();
						return;
				}

				if (e.Data + string.Empty == "FightAuto") {
						JSONNode UserInfo = _root.UserInfo;
			
			
						VipLevel = UserInfo ["vip"].AsInt;
			
						if (VipLevel < 5) {
								SceneConfig.instance ().show_systemTips ("达到Vip5才能自动攻击！");
						} else {
				
								if (!AutoFight) {
					
										SceneConfig.instance ().show_systemTips ("自动攻击开启！");
										Viewer.FightAutoBtnText.text = "取消自动攻击";
										AutoFight = true;
					
					
										// With a cooldown still running, the first auto attack is
										// left to getReliveTime, which attacks when the cooldown
										// expires.
										if (ReliveTime == 0) {
												bossAttack ();
										}
					
					
								} else {
					
					
					
					
										SceneConfig.instance ().show_systemTips ("自动攻击关闭！");
										Viewer.FightAutoBtnText.text = "自动攻击";
										AutoFight = false;
					
								}
						}
				}

		}

		/// <summary>
		/// InspireType stays set between clicks. Copper respects the canBuff cooldown, so a copper
		/// click during the cooldown sends nothing. Gold sends every time.
		/// </summary>
		public void on_Addition_click (EventData e)
		{

				if (e.Data + string.Empty == "CoinAddition") {
						InspireType = "copper";
				}

				if (e.Data + string.Empty == "GoldAddition") {
						InspireType = "gold";
				}

				if (canBuff) {

						if (InspireType == "copper") {
								getInspire ();
						}
				}

				if (InspireType == "gold") {//gold不用cd
						getInspire ();
				}

		}

		//鼓舞处理
		public void insprite_back (EventData e)
		{

				JSONNode jsondata = (e.Data as JSONNode) ["content"];
		
				bool tag = jsondata ["upgraderesult"].AsBool;
		
				string type = (string)jsondata ["bufftype"];
		
				// upgraderesult decides success. The success tip differs for "gold" and for any
				// other bufftype.
				if (tag) {
			
						if (type == "gold") {
								SceneConfig.instance ().show_systemTips ("鼓舞成功，攻击加成10%！");
				
						} else {
								SceneConfig.instance ().show_systemTips ("鼓舞成功，攻击加成5%！");
				
						}
				} else {
						SceneConfig.instance ().show_systemTips ("鼓舞失败！");
				}

		}


		public void on_RankBtn_click (EventData e)
		{
				Viewer.RankPanel.gameObject.SetActive (true);
		
				getRankList ();

		}

		public void on_Start_click (EventData e)
		{
				getFightInfo ();

		}

		/// <summary>
		/// Passes the reply's purse node to _root for the shared wallet refresh.
		/// </summary>
		public void refresh_Purse (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);

				JSONNode purseData = jsondata ["purse"];
		
				_root.RefreshPurse (purseData);


		}

		/// <summary>
		/// The label and bar use the cached BossMaxHp, since the push carries only current HP,
		/// damage and nickname.
		/// </summary>
		public void refresh_BossHp (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
				BossDamage = jsondata ["damage"].AsInt;
				BossDamageName = (string)jsondata ["nickname"] + string.Empty;
				BossHp = jsondata ["currenthp"].AsInt;
				Viewer.BossHp.text = BossHp + "/" + BossMaxHp;

				Viewer.BossHpSprite.SetDimensions (getDimensions (BossHp, BossMaxHp, 230), 23);

				boss_Drop (BossDamage, BossDamageName);

		}

		private void boss_Drop (int Damage, string Name)
		{
		
				Transform itemObj = Instantiate (Viewer.BossDrop) as Transform;
		
				Transform itemParent = Viewer.BossDropParent;
		
				itemObj.parent = itemParent;
		
				// Integer Random.Range excludes its maximum, so x falls in -140..139 and y in
				// -100..99.
				itemObj.localPosition = new Vector3 (UnityEngine.Random.Range (-140, 140), UnityEngine.Random.Range (-100, 100), 0);
		
				itemObj.localScale = new Vector3 (1f, 1f, 1f);
		
				C_BossDrop DropModel = new C_BossDrop ();
		
				DropModel.Build (itemObj.gameObject, this.transform);
		
				DropModel.Modeler.init (BossDamage + string.Empty, BossDamageName);


		}

		/// <summary>
		/// While auto mode is on, a confirm dialog appears instead of leaving at once.
		/// </summary>
		public void on_CloseBtn_click (EventData e)
		{
				if (AutoFight) {
						Viewer.ExitFight.gameObject.SetActive (true);
				} else {
				
						_root.MVCManagerInc.add_control_json (_root.MVCConfig ["Activity"]);

				}

		}

		public void on_Auto_exit (EventData e)
		{
		
				if (e.Data + string.Empty == "AutoExitComfirm") {
			
						_root.MVCManagerInc.add_control_json (_root.MVCConfig ["Activity"]);
			
				}
		
				if (e.Data + string.Empty == "AutoExitCancle") {
			
						Viewer.ExitFight.gameObject.SetActive (false);
				}


		}

		//获得结算界面
		public void fight_result_init (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
				
				

		
				JSONNode bossinfo = jsondata ["bossinfo"];
		
				string tag = (string)bossinfo ["status"];
		
		
		
				if (tag != "finished") {
			
						return;
				}
		
				JSONNode userbossfight = jsondata ["userbossfight"];
		
				int ranking = userbossfight ["ranking"].AsInt;
				int damages = userbossfight ["damages"].AsInt;
		
				Viewer.FinishAttack.text = damages + string.Empty;
				Viewer.FinishRank.text = "第" + ranking + "名";
		

				string rewardData = (string)jsondata ["rewarddata"];

				// rewarddata is a comma list of '|'-separated entries, and the third field of each
				// is the count. For example, "a|b|100,c|d|20" shows 100 as coins and 20 as
				// prestige. At least two entries are needed.
				string[] reward_data = rewardData.Split (',');

				string reward_count_1 = reward_data [0].Split ('|') [2];
				string reward_count_2 = reward_data [1].Split ('|') [2];

				Viewer.FinishCoins.text =  reward_count_1;
				Viewer.FinishPrestige.text =reward_count_2;
		}

		public void auto_fight_reward (EventData e)
		{
				// Hands content.rewards to a new RewardData, which gets _root as well.
				JSONNode data = (e.Data as JSONNode)["content"]["rewards"];
				
				RewardData rewardModel = new RewardData();
				
				rewardModel.init(_root,data);
		}
		public void on_Finish_click ()
		{
				_root.MVCManagerInc.add_control_json (_root.MVCConfig ["Activity"]);
		}


		public void on_RankBtn_close (EventData e)
		{
				Viewer.RankPanel.gameObject.SetActive (false);

		}

		/// <summary>
		/// For example, RemainTime 3725 with 5 s elapsed gives 3720, which splits into 1 h 2 min 0
		/// s and shows "01:02:00". At zero or below the label keeps its last value and the timer
		/// keeps running.
		/// </summary>
		public void getRemainTime ()
		{
				int target = RemainTime - (int)(Time.realtimeSinceStartup - ActivityBlank);

				if (target > 0) {
			
						int hours = target / 3600;
						int min = (target - hours * 3600) / 60;
						int second = target - hours * 3600 - min * 60;
			
						formatTime (hours, min, second);
				}
		
		
		
		
		}

		/// <summary>
		/// Cancels itself once Fighting is false. Otherwise it shows the remaining seconds padded
		/// to two digits, for example 5 as "00:00:05".
		/// </summary>
		public void getReliveTime ()
		{
				if (!Fighting) {

						Viewer.FightBtnText.text = "攻击";

						CancelInvoke ("getReliveTime");

				} else {
			


						if (ReliveTime - (int)(Time.realtimeSinceStartup - FightBlank) > 0) {
				
				
								int target = ReliveTime - (int)(Time.realtimeSinceStartup - FightBlank);
								
								if (target > 9) {
										
										Viewer.FightBtnText.text = "00:00:" + target;
								} else {
										
										Viewer.FightBtnText.text = "00:00:0" + target;
								}
								
						} else {
								// The timer is not cancelled here. With AutoFight on, every tick
								// without cooldown sends another attack until a reply restarts the
								// cooldown.
								canFight = true;
								Viewer.FightBtnText.text = "攻击";

								if (AutoFight) {

										bossAttack ();
								}

						}
			


				}

		}

		/// <summary>
		/// While time remains it clears canBuff and shows the countdown. Once time runs out it sets
		/// canBuff, hides the label and returns early, so the Fighting check below runs only during
		/// an active cooldown.
		/// </summary>
		public void getBuffColl ()
		{

				if (BuffTime - (int)(Time.realtimeSinceStartup - BuffBlank) > 0) {
						canBuff = false;
			
						Viewer.CoinTime.gameObject.SetActive (true);

						int target = BuffTime - (int)(Time.realtimeSinceStartup - BuffBlank);
			
						if (target > 9) {
				
								Viewer.CoinTime.text = "00:00:" + target;
						} else {
				
								Viewer.CoinTime.text = "00:00:0" + target;
						}
			
				} else {
						canBuff = true;
						Viewer.CoinTime.gameObject.SetActive (false);
						return;
				}

				if (!Fighting) {

						Viewer.CoinTime.gameObject.SetActive (false);

						CancelInvoke ("getBuffColl");

				}

		}

		/// <summary>
		/// Zero-pads each part to two digits. The result goes to the in-fight label while Fighting
		/// is true, otherwise to the pre-start label.
		/// </summary>
		public void formatTime (int hours, int min, int second)
		{
				string textHour;
		
				if (hours < 10) {
			
						textHour = "0" + hours;
				} else {
						textHour = hours + string.Empty;
				}
		
				string textMin;
		
				if (min < 10) {
			
						textMin = "0" + min;
				} else {
						textMin = min + string.Empty;
				}
		
				string textSecord;
		
				if (second < 10) {
			
						textSecord = "0" + second;
				} else {
						textSecord = second + string.Empty;
				}
		
				if (Fighting) {
						Viewer.RemainTime.text = textHour + ":" + textMin + ":" + textSecord;
				} else {
			
						Viewer.BeforTime.text = textHour + ":" + textMin + ":" + textSecord;
				}

		}

		/// <summary>
		/// Width of the HP bar. For example, 30000 of 60000 at width 230 gives 115. Any ratio above
		/// 1 is clamped to the full width, and any result under 36 returns 36, for example 1000 of
		/// 60000 (3.8).
		/// </summary>
		public int getDimensions (float NowHp, float MaxHp, int Width)
		{
				float ratio = NowHp / MaxHp;
		
				if (ratio > 1) {
						ratio = 1;
				}
		
				ratio = ratio * Width;
		
				if (ratio < 36) {
			
						return 36;
				}
		
				return Mathf.FloorToInt (ratio);
		
		}


		/// <summary>
		/// Destroys each row controller and then empties the list.
		/// </summary>
		public void destroyItem ()
		{
				for (int i = 0, count = controlList.Count; i < count; i++) {
			
						C_BossFightRank item3 = (C_BossFightRank)controlList [i];
			
						item3.Destroy ();
				}
		
				controlList.Clear ();
		
		}

		/// <summary>
		/// Removes all nine subscriptions made in init, and CancelInvoke stops every repeating
		/// timer.
		/// </summary>
		public void Destroy ()
		{
				EventCenter.instance ().remove (this, "Php_35_1");
				EventCenter.instance ().remove (this, "Php_35_2");
				EventCenter.instance ().remove (this, "Php_35_3");
				EventCenter.instance ().remove (this, "Php_35_4");
				EventCenter.instance ().remove (this, "Php_35_5");
				EventCenter.instance ().remove (this, "Php_35_6");
				EventCenter.instance ().remove (this, "Socket_35_2");
				EventCenter.instance ().remove (this, "Socket_35_1");
				EventCenter.instance ().remove (this, "Php_35_3_error");

				CancelInvoke ();
		}
}
