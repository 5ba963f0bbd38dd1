/*
 * Runs a constellation screen that shows stars, asters and a reward track. init binds every button
 * to a handler by method name, subscribes five server reply events and sends code 22-1 to request
 * the current state. Every reply ends in Php_22_1, which resets highlights and fills the labels,
 * the progress bar, the star and aster sprites (looked up in the local SQLite table sg_aster) and
 * the ten reward slots, then marks star/aster pairs that match. Click handlers send codes 22-2 to
 * 22-5, some of them only after a confirmation popup. They read state that the last reply left
 * behind: num, statue, rank, remainfeashnum, reward_num, plus flag and m set by the popup openers.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_Astrology : ModelBase {
		public V_Astrology Viewer;
		public C_Astrology Controler;
		public List<int> status;
		public int round;
		public int curstars;
		public int k;
		/// <summary>
		/// aster_id is filled by SetasterMap and read by aster(i) to build the 22-2 request, one
		/// entry per aster button.
		/// </summary>
		public int[] star_id = new int[4];
		public int[] aster_id = new int[5];
		public Vector3 p = new Vector3 (-229, -6, 0);
	public Vector3[] position = new Vector3[]{new Vector3(-230,-219,0),new Vector3(-115,-219,0),new Vector3(0,-219,0),new Vector3(115,-219,0),new Vector3(230,-219,0)};
		/// <summary>
		/// Php_22_1 indexes this by round. Rounds 0, 1 and 2 pick the first three entries, and any
		/// other value, negative ones included, picks the last.
		/// </summary>
		public int[] rewardstars = new int[]{20,30,40,40};
		public float maxStar = 146;// 星座全满时候的星数
		/// <summary>
		/// One JSON row per reward slot, stored by setUIInfo and passed to the prop tips window by
		/// on_click. Slots set without a row, such as currency rewards, hold null.
		/// </summary>
		SimpleJSON.JSONNode[] Info = new SimpleJSON.JSONNode[10];
		/// <summary>
		/// Handlers are bound by method-name strings, so each string must match a public method of
		/// this class. A renamed method leaves its button silently unbound.
		/// </summary>
		public void init ()
		{
				// Both lists are created before any handler or reply can run, because SetReward
				// calls clear, which iterates rewardList.
				status = new List<int> ();
				rewardList = new List<C_CommonIcon> ();
				Viewer.InstructionBtn.onClick.Add (new EventDelegate (this, "on_InstructionBtn_click", new EventData (this, null)));//说明按钮点击事件
				Viewer.HideBtn.onClick.Add (new EventDelegate (this, "on_HideBtn_click", new EventData (this, null)));//隐藏按钮点击事件
				Viewer.RewardBtn.onClick.Add (new EventDelegate (this, "on_RewardBtn_click", new EventData (this, null)));//展开领星数按钮点击事件
				Viewer.FreshBtn.onClick.Add (new EventDelegate (this, "on_FreshBtn_click", new EventData (this, null)));//刷新按钮点击事件
				Viewer.CloseRewardBtn.onClick.Add (new EventDelegate (this, "on_CloseRewardBtn_click", new EventData (this, null)));//关闭领星数奖励按钮点击事件
				Viewer.acceptBtn.onClick.Add (new EventDelegate (this, "on_acceptBtn_click", new EventData (this, null)));//领取按钮点击事件
				Viewer.rewardrefreshBtn.onClick.Add (new EventDelegate (this, "on_rewardrefreshBtn_click", new EventData (this, null)));//下轮按钮点击事件
				Viewer.promoteBtn.onClick.Add (new EventDelegate (this, "on_promoteBtn_click", new EventData (this, null)));//提升按钮点击事件
				Viewer.closeBtn.onClick.Add (new EventDelegate (this, "on_closeBtn_click", new EventData (this, null)));//关闭按钮点击事件
				Viewer.tankuang1btn.onClick.Add (new EventDelegate (this, "on_tankuang1btn_click", new EventData (this, null)));
				Viewer.tankuang2btn.onClick.Add (new EventDelegate (this, "on_tankuang2btn_click", new EventData (this, null)));
				Viewer.tankuang3btn.onClick.Add (new EventDelegate (this, "on_tankuang3btn_click", new EventData (this, null)));
				Viewer.tankuang4btn.onClick.Add (new EventDelegate (this, "on_tankuang4btn_click", new EventData (this, null)));
				Viewer.tankuang4certain.onClick.Add (new EventDelegate (this, "on_tankuang4certain_click", new EventData (this, null)));
				Viewer.tankuang4cancel.onClick.Add (new EventDelegate (this, "on_tankuang4cancel_click", new EventData (this, null)));
				Viewer.close_body_btn.onClick.Add(new EventDelegate(this,"close_body_btn", new EventData (this, null)));
				Viewer.accept.onClick.Add(new EventDelegate(this,"on_accept_click", new EventData (this, null)));
				Viewer.tankuang5certain.onClick.Add (new EventDelegate (this, "on_tankuang5certain_click", new EventData (this, null)));
				Viewer.tankuang5cancel.onClick.Add (new EventDelegate (this, "on_tankuang5cancel_click", new EventData (this, null)));
				Viewer.tankuang5close.onClick.Add (new EventDelegate (this, "on_tankuang5close_click", new EventData (this, null)));
				// The ten icon buttons pass their index as event data, which on_click uses to
				// index iconType, id and Info for the matching reward slot.
				for (int i=0; i<10; i++)
						Viewer.IconBtn [i].onClick.Add (new EventDelegate (this, "on_click", new EventData (this, null, i)));
				for (int i=0; i<5; i++)
						Viewer.asterBtn [i].onClick.Add (new EventDelegate (this, "on_click_asterBtn", new EventData (this, null, i)));

				setUserInfo ();//设置用户信息
				// The reply listeners are registered before initAsTrology sends 22-1, so the first
				// reply already has a handler.
				EventCenter.instance ().asyn_add (this, "Php_22_1");//获取星座信息事件
				EventCenter.instance ().asyn_add (this, "Php_22_2");//刷新星座信息事件
				EventCenter.instance ().asyn_add (this, "Php_22_3");//星座后链接刷新星座信息事件
				EventCenter.instance ().asyn_add (this, "Php_22_4");//领取星星动作事件
				EventCenter.instance ().asyn_add (this, "Php_22_5");//刷新奖励刷新星座信息事件
				initAsTrology ();//向服务器请求数据
		}
    /// <summary>
    /// Removes only the five reply subscriptions. The button delegates added in init are not
    /// touched here.
    /// </summary>
    public void Destroy() {
        EventCenter.instance().remove(this, "Php_22_1");
        EventCenter.instance().remove(this, "Php_22_2");
        EventCenter.instance().remove(this, "Php_22_3");
        EventCenter.instance().remove(this, "Php_22_4");
        EventCenter.instance().remove(this, "Php_22_5");
    }
		/// <summary>
		/// Copies copper, gold and strength from the shared user info into the labels. Each reply
		/// calls this again after rendering.
		/// </summary>
		public void setUserInfo ()
		{
				SimpleJSON.JSONNode mUserInfo = _root.UserInfo;
				Viewer.Copper.text = (string)mUserInfo ["copper"];
				Viewer.Gold.text = (string)mUserInfo ["gold"];
				Viewer.Power.text = (string)mUserInfo ["strength"];
		}//赋值到窗口上铜币/金币/体力属性
		/// <summary>
		/// Slot type per reward slot, written by setUIInfo and read by on_click. 1 is currency, 3,
		/// 9 and 10 are item kinds, 4 is hero, 5 is pet, 6 is equipment, 7 is treasure, and 8 is an
		/// item of category 7.
		/// </summary>
		public int[] iconType = new int[10];
		int icontype;
		int Iconcategory;
		/// <summary>
		/// Chooses a detail window from the clicked slot's type. 4 and 8 open hero info for id[na],
		/// 6 opens equipment info (the suit variant when the goods has a suit id above 0), and 7
		/// opens treasure info. 3, 9 and 10 open prop tips from the stored row. Types 1 and 5 open
		/// nothing.
		/// </summary>
		public void on_click (EventData e)
		{
				int na = (int)e.Data;
				if (iconType [na] == 8 || iconType [na] == 4) {
						C_HeroInfo hi = new C_HeroInfo ();
						_root.MVCManagerInc.add_control ("C_HeroInfo", hi);
						Hero his = _root.heroService.LoadSampleById (id[na]);
						hi.Modeler.SetInfo (his, 3);//估计是得到信息传给指定的窗口	
				} else if (iconType [na] == 6) {
						Goods forms = _root.BagDataInc.LoadSampleById (id[na]);
						if (0 < forms.getSuit_id ()) {
								C_SuitEquipInfo hi4 = new C_SuitEquipInfo ();
								_root.MVCManagerInc.add_control ("C_EquipInfo", hi4);
								hi4.Modeler.SetInfo (forms, 6);
						} else {							
								C_EquipInfo hi4 = new C_EquipInfo ();
								_root.MVCManagerInc.add_control ("C_EquipInfo", hi4);
								hi4.Modeler.SetInfo (forms, 6);//装备信息传给装备窗口
						}
				} else if (iconType [na] == 7) {
						Goods forms = _root.BagDataInc.LoadSampleById (id[na]);
						C_TreasureInfo hi7 = new C_TreasureInfo ();
						_root.MVCManagerInc.add_control ("C_TreasureInfo", hi7);
						hi7.Modeler.SetInfo (forms, 5);
				} else if (iconType [na] == 3 || iconType [na] == 9 || iconType [na] == 10) {//道具信息
						C_PropItemTips hi3 = new C_PropItemTips ();
						_root.MVCManagerInc.add_control ("C_PropItemTips", hi3);
						hi3.Modeler.setInfo (Info [na]);//道具信息传给道具窗口
				} else {
						return;
				}
		}
		public void on_confirmBtn_click (EventData e)
		{
				Viewer.windowInfo.active = false;
		}//关闭按钮点击事件关闭窗口
		public void on_closeBtn_click (EventData e)
		{
				Viewer.windowInfo.active = false;
		}//关闭按钮点击事件
		public void on_tankuang1btn_click (EventData e)
		{
				Viewer.tankuang1.active = false;
		}
		public void on_tankuang2btn_click (EventData e)
		{
				Viewer.tankuang2.active = false;
		}
		public void on_tankuang3btn_click (EventData e)
		{
				Viewer.tankuang3.active = false;
		}
		public void on_tankuang4btn_click (EventData e)
		{
				Viewer.tankuang4.active = false;
		}
		/// <summary>
		/// Confirms the next-round reward refresh. It sends 22-5 with empty data, and Php_22_5
		/// handles the reply.
		/// </summary>
		public void on_tankuang4certain_click (EventData e)
		{
				SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
				sj ["code"] = "22-5";
				sj ["data"] = "";
				_root.NetProxyInc.send_to_socket_php (sj, true);
				Viewer.tankuang4.active = false;
		}
		public void on_tankuang4cancel_click (EventData e)
		{
				Viewer.tankuang4.active = false;
		}
		/// <summary>
		/// flag records which handler opened this popup: 1 means an aster click, which resends
		/// aster(m) for the remembered index, and 2 means the refresh button, which sends 22-3.
		/// flag is never cleared, and at its initial 0 nothing is sent. The popup closes in every
		/// case.
		/// </summary>
		public void on_tankuang5certain_click (EventData e)
		{if (flag == 1) {
								aster (m);	
				} else if (flag == 2) {
								SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
								sj ["code"] = "22-3";
								sj ["data"] = "";
								_root.NetProxyInc.send_to_socket_php (sj, true);
				}
				Viewer.tankuang5.active = false;
		}
		public void on_tankuang5cancel_click (EventData e)
		{
				Viewer.tankuang5.active = false;
		}
		
		public void on_tankuang5close_click (EventData e)
		{
				Viewer.tankuang5.active = false;
		}
	/// <summary>
	/// reward_num is true when the last SetReward found at least one claimable entry (state "2").
	/// Then the claim list body is shown; otherwise windowInfo is shown.
	/// </summary>
	public void on_acceptBtn_click (EventData e)
	{
		if (reward_num) {
			Viewer.body.SetActive(true);
			Viewer.windowInfo.SetActive(false);
		} else {
			Viewer.windowInfo.SetActive(true);
			Viewer.body.SetActive(false);
		}
	}
		/// <summary>
		/// With no remaining refreshes this opens tankuang3. With some left it opens tankuang4,
		/// whose confirm button sends 22-5. A negative count opens neither.
		/// </summary>
		public void on_rewardrefreshBtn_click (EventData e)
		{
		if (remainfeashnum == 0) {
			Viewer.tankuang3.SetActive (true);
		} else if (remainfeashnum > 0) {
			Viewer.tankuang4.SetActive (true);
		}
				
				
				
		}
		public void on_promoteBtn_click (EventData e)
		{
		}
		/// <summary>
		/// Index of the most recently clicked aster, kept so the tankuang5 confirm handler can send
		/// it later.
		/// </summary>
		public int m;
		/// <summary>
		/// The loop only locates the clicked index. At 16 readings today (num, as the count label
		/// shows) it opens tankuang1 and sends nothing. If any match exists (statue), a matching
		/// aster (rank[m] == m) is sent at once, while a non-matching one first needs confirmation
		/// with flag 1. If no match exists, it sends directly.
		/// </summary>
		public void on_click_asterBtn (EventData e)
		{
				for (int i=0; i<5; i++) {
						if (i == (int)e.Data) {
				m = i;
								if(num == 16)
								{
									Viewer.tankuang1.active = true;
								}
								else
								{
									Viewer.tankuang1.active = false;
									if(statue == true)
									{
										
										// Php_22_1 sets rank[j] to j only for matched asters and
										// resets all others to -1. The equality therefore holds
										// only for a highlighted aster.
										if(m == rank[m])
										{
										aster (m);
										}
										else
										{	Viewer.tankuang5.SetActive(true);
											Viewer.tankuang5label.text = "有可以被点亮的星座,确定要占此星座吗？";
											flag = 1;
											
										}
									}
									else
									{
										Viewer.tankuang5.SetActive(false);
										aster (m);
									}
								}
						}
				}
		}
		/// <summary>
		/// Sends 22-2 with the server id of aster slot i as a string. The reply is handled by
		/// Php_22_2, which rerenders the screen.
		/// </summary>
		public void aster (int i)
		{
				
				SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
				sj ["code"] = "22-2";
				sj ["data"] = new SimpleJSON.JSONClass ();
				sj ["data"] ["id"] = aster_id [i] + "";
				_root.NetProxyInc.send_to_socket_php (sj, true);
		}//点击星座按钮发送数据
		public void initAsTrology ()
		{
				SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
				sj ["code"] = "22-1";
				sj ["data"] = "";
				_root.NetProxyInc.send_to_socket_php (sj, true);
		}//向后端请求数据
		public void on_InstructionBtn_click (EventData e)
		{
				Viewer.InstructionPanel.active = true;
		}//打开说明界面
		public void on_HideBtn_click (EventData e)
		{
				Viewer.InstructionPanel.active = false;
		}//隐藏说明界面
		public void close_body_btn(EventData e)
		{
				Viewer.body.SetActive(false);
		}//隐藏奖励界面
		/// <summary>
		/// checkBagFull codes 1 to 4 each show a bag-full tip and abort. Only code 0 sends 22-4 and
		/// hides the claim body. Any other code does nothing.
		/// </summary>
		public void on_accept_click(EventData e)
		{
				int bagFull = 0;
				bagFull = _root.BagDataInc.checkBagFull();
				
		
		
				if (bagFull == 1)
		{
			SceneConfig.instance().show_systemTips("装备背包已满");
			return;
		}
		if (bagFull == 2)
		{
			SceneConfig.instance().show_systemTips("道具背包已满");
			return;
		}
		if (bagFull == 3)
		{
			SceneConfig.instance().show_systemTips("宝物背包已满");
			return;
		}
		if (bagFull == 4)
		{
			SceneConfig.instance().show_systemTips("精灵背包已满");
			return;
		}
		if (bagFull == 0)
		{
				
						SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
						sj ["code"] = "22-4";
						sj ["data"] = "";
						_root.NetProxyInc.send_to_socket_php (sj, true);
			Viewer.body.SetActive (false);
		}
		
				
		}
		
		
		/// <summary>
		/// Uses the same gate as an aster click. At 16 readings it opens tankuang2. While a match
		/// exists, it asks first and sets flag 2 so the confirm button sends 22-3. Otherwise it
		/// sends 22-3 directly.
		/// </summary>
		public void on_FreshBtn_click (EventData e)
		{
				if (num == 16) {
						Viewer.tankuang2.active = true;
				} else {
						Viewer.tankuang2.active = false;
						if (statue == true) {
								Viewer.tankuang5.SetActive (true);
								Viewer.tankuang5label.text = "有可以被点亮的星座,确定要刷新吗？";
								flag = 2;
						} else {
								Viewer.tankuang5.SetActive (false);
								SimpleJSON.JSONNode sj = new SimpleJSON.JSONClass ();
								sj ["code"] = "22-3";
								sj ["data"] = "";
								_root.NetProxyInc.send_to_socket_php (sj, true);
						}

				}
		}//刷新星象


		/// <summary>
		/// level is re-read from user info on every open. Below 50 the promote panel is shown
		/// instead of the refresh panel, so at level 49 only the promote panel is visible.
		/// </summary>
		public void on_RewardBtn_click (EventData e)
		{
				
				level = _root.UserInfo ["level"].AsInt;
				if (level < 50) {
			Viewer.refreshObj.active = false;
			Viewer.promoteObj.active = true;
		} else {
			Viewer.refreshObj.active = true;
			Viewer.promoteObj.active = false;
		}
				Viewer.RewardPanel.active = true;
		}//展开领星数界面奖励预览界面
		public void on_CloseRewardBtn_click (EventData e)
		{
				Viewer.RewardPanel.active = false;
		}//关闭领星数界面奖励预览界面
		//初始化星座信息
		public int num;
		public int remainfeashnum;
		public bool statue;
		public int flag;
		public bool reward_num;
		/// <summary>
		/// Full rerender from a reply's content node. It hides all highlights, sets rank to -1 and
		/// statue to false, fills labels and fields, draws stars, asters and rewards, then looks
		/// for matches. The match step depends on the sprites and isshine set just before it.
		/// </summary>
		public void Php_22_1 (EventData e)
		{
				for (int i=0;i<5;i++) 
						{
							Viewer.tween[i].gameObject.SetActive(false);
							rank[i]= -1;
				}
				for (int i=0;i<4;i++)
							Viewer.tween2[i].gameObject.SetActive(false);
				statue = false;
				SimpleJSON.JSONArray starsdatas= ((e.Data as SimpleJSON.JSONNode) ["content"] ["stardata"]) as SimpleJSON.JSONArray;
				SimpleJSON.JSONArray aster = ((e.Data as SimpleJSON.JSONNode) ["content"] ["asterdata"]) as SimpleJSON.JSONArray;
				SimpleJSON.JSONNode rewardA = (e.Data as SimpleJSON.JSONNode) ["content"] ["rewarddata"];
				int freenum = (e.Data as SimpleJSON.JSONNode) ["content"] ["refreshasters"].AsInt;
				num = (e.Data as SimpleJSON.JSONNode) ["content"] ["asters"].AsInt;
				curstars = (e.Data as SimpleJSON.JSONNode) ["content"] ["stars"].AsInt;
				Viewer.curStars.text = "当前星数：" + curstars;//领取星星
				// Only a refreshasters value of 0 shows one free refresh. Any positive value shows
				// 0, and a negative value leaves the label as it was.
				if (freenum == 0) {
							Viewer.Free_refresh.text = "免费刷新次数：" + 1;
						} else if (freenum > 0) {
							Viewer.Free_refresh.text = "免费刷新次数：" + 0;
						}
				Viewer.AstrologyNum.text = "今日占卜次数:" + (e.Data as SimpleJSON.JSONNode) ["content"] ["asters"] + "/" + 16;//占领
				Viewer.stars.text = "当前星数：" + curstars;//占星
				remainfeashnum = (e.Data as SimpleJSON.JSONNode) ["content"] ["remainrewardnums"].AsInt;
				Viewer.remainNum.text = "剩余刷新次数：" + (e.Data as SimpleJSON.JSONNode) ["content"] ["remainrewardnums"];
				Viewer.label.text = (e.Data as SimpleJSON.JSONNode) ["content"] ["asterprops"] + "";//刷新
				// Example: rounds 2 shows rewardstars[2] = 40, and rounds 5 falls into the final
				// branch and also shows 40.
				round = (e.Data as SimpleJSON.JSONNode) ["content"] ["rounds"].AsInt;//领星星数切换阶段
				if (round == 0) {
						Viewer.RewardStars.text = rewardstars [0] + "";
				} else if (round == 1) {
						Viewer.RewardStars.text = rewardstars [1] + "";
				} else if (round == 2) {
						Viewer.RewardStars.text = rewardstars [2] + "";
				} else  {
						Viewer.RewardStars.text = rewardstars [3] + "";
				}
				 
				// curstars is an int divided by a float, so the ratio is fractional. Example: 73
				// stars gives 73/146 = 0.5, so the offset is -495 + 240 = -255. 0 stars gives -495
				// and 146 gives -15.
				Viewer.Bar.clipOffset = new Vector2 (-495 + 480 * (curstars / maxStar), 0);// 满星146
				// SetstarMap must run before the match loop because it sets isshine and the star
				// sprites. SetReward relies on curstars having been assigned above.
				SetstarMap (starsdatas);
				SetasterMap (aster);
				SetReward (rewardA);
				setUserInfo ();
		// Compares each of the 4 stars with each of the 5 asters by sprite name. An unlit star
		// sharing an icon with an aster highlights both, sets statue and marks rank[j] = j. One
		// star can mark several asters.
		for (int i=0; i<4; i++) {
			for (int j=0; j<5; j++) {
				if (Viewer.starMap [i].spriteName == Viewer.asterMap [j].spriteName && isshine[i] == false) {
					Viewer.tween2 [i].gameObject.SetActive(true);
					Viewer.tween [j].gameObject.SetActive(true);
					statue = true;
					rank [j] = j;	
				}
			
			}
	}
				
						
		}
		/// <summary>
		/// Aster replies carry the same content shape, so the rerender is reused unchanged.
		/// </summary>
		public void Php_22_2 (EventData e)
		{
				Php_22_1 (e);
		}
		public bool[] isshine = new bool[4];
		public int[] rank = new int[5];
		/// <summary>
		/// Expects four entries, each an array of [aster id, lit flag]. The sprite comes from the
		/// icon of the last matching sg_aster row; with no row the sprite keeps its old name. Flag
		/// 0 tints the star blue and leaves it matchable, and any other value draws it white and
		/// marks it lit.
		/// </summary>
		public void SetstarMap (SimpleJSON.JSONArray stardata)
		{
				for (int j =0; j<4; j++) {
						SimpleJSON.JSONArray array2 = stardata [j] as SimpleJSON.JSONArray; 

						SimpleJSON.JSONNode a = array2 [0];
						string str = "SELECT * FROM sg_aster WHERE id IN (" + a.AsInt + ") ";//抽星座
						SQLiteQuery table = new SQLiteQuery (_root.ConnDBInc.DB, str);
						while (table.Step()) {
								Viewer.starMap [j].spriteName = table.GetString ("icon");
						}
						a = array2 [1];
						if (a.AsInt == 0) {
						Viewer.starMap[j].color = new Color(0f,0f,1f);
								isshine [j] = false;
						} else {
					Viewer.starMap[j].color = new Color(1,1,1);
								isshine [j] = true;
						}
				}
		}
		/// <summary>
		/// Refresh replies also carry the updated purse, which is applied before the screen is
		/// redrawn.
		/// </summary>
		public void Php_22_3 (EventData e)
		{
				SimpleJSON.JSONNode SyncPurse = (e.Data as SimpleJSON.JSONNode) ["content"] ["purse"];
				_root.RefreshPurse (SyncPurse);
				Php_22_1 (e);
		}
		/// <summary>
		/// The granted rewards are handed to RewardData before the screen is rerendered from the
		/// same reply.
		/// </summary>
		public void Php_22_4 (EventData e)
		{
				SimpleJSON.JSONNode getArr = (e.Data as SimpleJSON.JSONNode) ["content"] ["rewards"];
				RewardData mReward = new RewardData();
				mReward.init(_root,getArr);
				Php_22_1(e);
		}
		public void Php_22_5 (EventData e)
		{
				SimpleJSON.JSONNode SyncPurse = (e.Data as SimpleJSON.JSONNode) ["content"] ["purse"];
				_root.RefreshPurse (SyncPurse);
				Php_22_1 (e);
		}
		//初始化星座地图
		public void SetasterMap (SimpleJSON.JSONArray Asterdata)
		{
				for (int i=0; i<Asterdata.Count; i++) {
						aster_id [i] = Asterdata [i].AsInt;
						string str = "SELECT * FROM sg_aster WHERE id IN (" + aster_id [i] + ") ";//抽星座 
						SQLiteQuery table = new SQLiteQuery (_root.ConnDBInc.DB, str);
						while (table.Step()) {
								Viewer.asterMap [i].spriteName = table.GetString ("icon");
						}
				
				}
		}
		//初始化奖励
		string[] id = new string[10];
		SimpleJSON.JSONNode iconInfo;
		public int level;
		/// <summary>
		/// rewarddata is a comma-separated list of entries "type|id|count|state". Scroll icons from
		/// the previous call are destroyed, and x is reset so new ones start at the left again.
		/// </summary>
		public void SetReward (string rewarddata)
		{
				clear ();
		x = 0;
				bool itemPress = false;
				string[] items = rewarddata.Split (","[0]);
				if (items == null)
						return;
				int count = items.Length;
				int stars;
				string iconbg;
				int cat;
				// All ten frames are hidden, then the first n are lit according to curstars: 15
				// lights 1, 30 lights 2, 40 lights 3, 50 lights 4, 70 lights 5, 80 lights 6, 90
				// lights 7, 100 lights 8, 115 lights 9 and 130 or more lights 10. Example: 73
				// stars lights frames 0 to 4.
				for (int i=0;i<10;i++)
				Viewer.shineKuang[i].gameObject.SetActive(false);
		if(15<=curstars&&curstars<30)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
		}
		else if(30<=curstars&&curstars<40)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
		}
		else if(40<=curstars&&curstars<50)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
		}
		else if(50<=curstars&&curstars<70)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
		}
		else if(70<=curstars&&curstars<80)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
		}
		else if(80<=curstars&&curstars<90)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
			Viewer.shineKuang[5].gameObject.SetActive(true);
		}
		else if(90<=curstars&&curstars<100)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
			Viewer.shineKuang[5].gameObject.SetActive(true);
			Viewer.shineKuang[6].gameObject.SetActive(true);
		}
		else if(100<=curstars&&curstars<115)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
			Viewer.shineKuang[5].gameObject.SetActive(true);
			Viewer.shineKuang[6].gameObject.SetActive(true);
			Viewer.shineKuang[7].gameObject.SetActive(true);
		}
		else if(115<=curstars&&curstars<130)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
			Viewer.shineKuang[5].gameObject.SetActive(true);
			Viewer.shineKuang[6].gameObject.SetActive(true);
			Viewer.shineKuang[7].gameObject.SetActive(true);
			Viewer.shineKuang[8].gameObject.SetActive(true);
		}
		else if(130<=curstars)
		{
			Viewer.shineKuang[0].gameObject.SetActive(true);
			Viewer.shineKuang[1].gameObject.SetActive(true);
			Viewer.shineKuang[2].gameObject.SetActive(true);
			Viewer.shineKuang[3].gameObject.SetActive(true);
			Viewer.shineKuang[4].gameObject.SetActive(true);
			Viewer.shineKuang[5].gameObject.SetActive(true);
			Viewer.shineKuang[6].gameObject.SetActive(true);
			Viewer.shineKuang[7].gameObject.SetActive(true);
			Viewer.shineKuang[8].gameObject.SetActive(true);
			Viewer.shineKuang[9].gameObject.SetActive(true);
		}
				// k mirrors i because setUIInfo writes the slot at index k. The slot arrays hold
				// ten entries, so there can be at most ten rewards.
				for (int i=0; i<count; i++) {
						k = i;
						SQLiteQuery table = null;
						string item = items [i];
						string[] reward_array = item.Split ("|" [0]);
						// The raw id is kept for on_click. For item category 7 it is replaced
						// below by the row's combine_id, which on_click then loads as a hero.
						id [k] = reward_array [1];
						int rewardId;
						int.TryParse (reward_array [1], out rewardId);
				// Type 1 is a currency picked by its id code, and codes not listed leave the slot
				// unchanged. Types 3, 4 and 5 look up sg_item, sg_hero and sg_pet, and a missing
				// row also leaves the slot unchanged.
				switch (reward_array [0]) {
				case "1":
						switch (reward_array [1]) {
						case "0":
								setUIInfo (1, "yinbi_xiao", "props_2", 5, _root.getLanguageByCode(10014), reward_array [2]);
								break;
						case "1":
								setUIInfo (1, "jinbi_xiao", "props_5", 5, _root.getLanguageByCode(10015), reward_array [2]);
								break;
						case "3":
								setUIInfo (1, "jianghun", "props_5", 5, _root.getLanguageByCode(10017), reward_array [2]);
								break;
						case "4":
								setUIInfo (1, "soul_jade", "props_5", 5, _root.getLanguageByCode(10018), reward_array [2]);
								break;
						case "5":
								setUIInfo (1, "tili_zhong", "props_3", 5, "体力", reward_array [2]);
								break;
						case "6":
								setUIInfo (1, "naili_zhong", "props_3", 5, "耐力", reward_array [2]);
								break;
						case "7":
								setUIInfo (1, "shengwang", "props_3", 5, "声望", reward_array [2]);
								break;
						case "9":
								setUIInfo (1, "vipicon", "props_5", 5, "", "");
								break;
						}
						break;
				case "3":
						string sql = "SELECT * FROM sg_item WHERE id = " + rewardId;
						table = new SQLiteQuery (_root.ConnDBInc.DB, sql);
						if (table.Step ()) {
								int category = table.GetInteger ("type");
								if (category == 7) {
							id[k] = table.GetString ("combine_id");
									icontype = 8;
								} else if (category == 1) {
									icontype = 6;
								} else if (category == 11) {
									icontype = 7;
								} else if(category == 5)
								{
									icontype = 9;
								}
								else if(category == 12)
								{
									icontype = 10;
								}
								else {
									icontype = 3;
								}
							
								iconInfo = table.GetOneData ();
								stars = iconInfo ["stars"].AsInt;
								iconbg = HeroUtil.getEquipIconBgSprite (stars);
								cat = iconInfo["category"].AsInt;
								setUIInfo (icontype, (string)iconInfo ["icon1"], iconbg, stars, (string)iconInfo ["name"], reward_array [2],iconInfo,cat);
						}
						break;
				case "4":
						string sql2 = "SELECT * FROM sg_hero WHERE id = " + rewardId;
						table = new SQLiteQuery (_root.ConnDBInc.DB, sql2);
						if (table.Step ()) {
								iconInfo = table.GetOneData ();
								stars = iconInfo ["stars"].AsInt;
								iconbg = "officer_2";
								setUIInfo (4, (string)iconInfo ["headpic"], iconbg, stars, (string)iconInfo ["name"], reward_array [2],iconInfo);	
						}
						break;
				case "5":
						string sql3 = "SELECT * FROM sg_pet WHERE id = " + rewardId;
						table = new SQLiteQuery (_root.ConnDBInc.DB, sql3);
						if (table.Step ()) {
								iconInfo = table.GetOneData ();
								stars = iconInfo ["stars"].AsInt;
								iconbg = HeroUtil.getEquipIconBgSprite (stars);
								setUIInfo (5, (string)iconInfo ["icon1"], iconbg, stars, (string)iconInfo ["name"], reward_array [2],iconInfo);	
						}
						break;
						}
			// State "1" shows the received mark and turns off that slot's shine frame even if the
			// star threshold lit it. State "2" marks the entry claimable and adds it to the claim
			// scroll list.
			switch(reward_array[3])
			{
				case "0":
					break;
				case "1":
					Viewer.recive[i].active = true;	
					Viewer.shineKuang[i].gameObject.SetActive(false);
					break;
				case "2":
					itemPress = true;
					rewardItemInit(items[i]);
						break;
			}
			// Only the item, hero and pet branches open a query, so only they have a table to
			// release.
			if(table !=null)
						table.Release();	
						}
				reward_num = itemPress;
		}
	
	/// <summary>
	/// Each claimable entry gets a new icon placed 110 units to the right of the last: x = 0 sits
	/// at -180 and x = 3 at 150. It goes into rewardList so that clear can destroy it on the next
	/// render.
	/// </summary>
	public void rewardItemInit(string Temp)
	{
		Transform item = Instantiate (Viewer.Item) as Transform;
     	Transform parent = Viewer.ScrollView.transform;
        item.parent = parent;
        item.localPosition = new Vector3(-180+110*x,-50,0);
        item.localScale = Vector3.one;

        C_CommonIcon city = new C_CommonIcon();
        city.Build(item.gameObject, transform);
		city.Modeler.setRewardInfo(Temp);
		x++;
		rewardList.Add(city);
	}
		
		public int x;
		public void clear(){
		foreach(C_CommonIcon iconItem in rewardList){
			iconItem.Destroy();
		}
		rewardList.Clear();
	}
	public	List<C_CommonIcon> rewardList;
		/// <summary>
		/// Fills reward slot k, so the caller must set k first. The atlas depends on type: 4 and 8
		/// use Atlas[1] with the hero background tinted by stars, 6 uses Atlas[2], 9 uses Atlas[2]
		/// when category is 0 and Atlas[0] when it is above 0, 10 uses Atlas[3], and anything else
		/// uses Atlas[0].
		/// </summary>
		void setUIInfo (int type, string icon, string iconbg, int stars, string name, string count,SimpleJSON.JSONNode mInfo = null,int category = 0)
		{
				Viewer.reward_stars [k].gameObject.SetActive (false);
				iconType [k] = type;
				icontype = type;
				Iconcategory = category;
				if (icontype == 4||icontype == 8) {
						Viewer.Map [k].atlas = Viewer.Atlas [1];
						Viewer.Bg [k].atlas = Viewer.HeroBgAtlas;
						Viewer.Bg [k].spriteName = "officer_2";
			Viewer.Bg[k].color = HeroUtil.bgColor(stars);
				} else if (icontype == 6) {
						Viewer.Map [k].atlas = Viewer.Atlas [2];
						Viewer.Bg [k].spriteName = iconbg;
				}else if(icontype == 9)
		{
						if(category == 0)
						{	Viewer.Map[k].atlas = Viewer.Atlas[2];
	 					Viewer.Bg[k].spriteName = iconbg;
						}
						else if(category > 0)
						{
								Viewer.Map[k].atlas = Viewer.Atlas[0];
	 						Viewer.Bg[k].spriteName = iconbg;
						}
				}
				else if(icontype == 10)
				{
						Viewer.Map[k].atlas = Viewer.Atlas[3];
	 					Viewer.Bg[k].spriteName = iconbg;
				}
			else {
						Viewer.Map [k].atlas = Viewer.Atlas [0];
						Viewer.Bg [k].spriteName = iconbg;
			}
				Viewer.Map [k].spriteName = icon;
				// Currency rewards append the amount to the name. All other types show the amount
				// in the separate reward_stars label.
				if (icontype == 1) {
						Viewer.reward_stars [k].gameObject.SetActive (false);
						Viewer.reward_name [k].text = _root.getTextColorByStars(stars)+name + count;
				} else {
						Viewer.reward_stars [k].gameObject.SetActive (true);
						Viewer.reward_name [k].text = _root.getTextColorByStars(stars)+name;
						Viewer.reward_stars [k].text = count + "";
				}
				
				// The received mark is cleared here; SetReward sets it again afterwards for state
				// "1".
				Viewer.recive [k].active = false;
				Info [k] = mInfo;
		}
}
