/*
 * Runs a fight scene. Battle input can be server JSON for a round, a story script or a test file;
 * it is turned into a script string, lexed, and handed to a FightParse scheduler stored in DTS.
 * Live cards, effects, sounds, dialogs and windows are kept in lists so that clear_sences can
 * destroy them together. next_round advances NowRound and asks the proxy model for that round's
 * data. The state machine SM receives events and the coroutine callbacks, so it must be set before
 * those fire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System.IO;

public class M_Battle : ModelBase {

	public V_Battle Viewer;
	public C_Battle Controler;

	public JSONNode BattleData; //战斗数据

	public FightParse DTS; //交谈调度器
	
	public List<M_FightCard> CardList; //战斗角色列表
	public M_FightCard NowCard; //当前角色
	public Vector3 NowCardPosition;
	public M_FightFx NowFx; //特效引擎
	public M_FightMusic NowMusic; //音乐引擎
	public M_FightSound NowSound; //声效引擎
	public M_Dialog NowDialog; //对话引擎
	public M_FightMap NowBackGround; //场景
	public List<ControlBase> NowShowWindowList; //现在窗口列表
	public M_FightTop TopBanner; //顶部更新条
	public List<M_FightFx> FightFxList; //特效列表
	public List<M_FightSound> FightSoundList; //声效列表
	public List<M_Dialog> FightDialogList; //对话列表


	public bool IsStory; //战斗是否为剧情剧情战斗
	public BattleStoryDecode StoryDecodeInc; //剧情编译机

	public JSONNode AllHero;

	public M_FightYaoQianShu MoneyTree;

	/// <summary>
	/// Starts at 1, and data_in builds the view only while it is still 1.
	/// </summary>
	public int NowRound = 1; //当前回合数

	public string NowCode = string.Empty; //剧情代码
	public string PointId = string.Empty; //章节城寨Id

	/// <summary>
	/// Cycles through 1, 1.5 and 2 in on_SpeedUpBt_click.
	/// </summary>
	private float Speed = 1f;

	public int EliteSliverCoin = 200;

	/// <summary>
	/// Passed to a single BattleDecode run and then cleared.
	/// </summary>
	public string LastOwnCardName = string.Empty;

	public FightParseStateBase SM;

	/// <summary>
	/// The lists must exist before data_in or clear_sences touch them; calling init again drops the
	/// old lists without destroying their contents.
	/// </summary>
	public virtual void init() {

		NowShowWindowList = new List<ControlBase>();
		FightFxList = new List<M_FightFx>();
		FightSoundList = new List<M_FightSound>();
		FightDialogList = new List<M_Dialog>();

		init_card();
		
	}

	/// <summary>
	/// 初始化顶部伤害输出栏
	/// </summary>
	public virtual void init_top_banner() {
		C_FightTop C_FightTopInc = new C_FightTop();
		C_FightTopInc.Build();
		TopBanner = C_FightTopInc.Modeler;
	}

	/// <summary>
	/// 新回合开始
	/// </summary>
	public virtual void next_round() {
		// Incremented before the request, so the proxy is asked for the new round.
		NowRound ++;

		M_BattleProxy M_BattleProxyInc = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy);
		M_BattleProxyInc.get_data(NowCode, NowRound);
	}

	public virtual void set_data(string _code, string _point) {

		NowCode = _code;
		PointId = _point;
		
	}

	public virtual void file_in(string _fileStr) {

		Controler.create_view();
		event_add_BackwardBt();

		DTS_init(_fileStr);

	}

	/// <summary>
	/// Decodes a story by id and prepends script commands that hide the skip and speed buttons; no
	/// button handler is attached here.
	/// </summary>
	public virtual void story_in(string _StoryId) {

		Controler.create_view();

		StoryDecodeInc = new BattleStoryDecode();
		StoryDecodeInc.PointId = PointId;
		StoryDecodeInc.NowRound = NowRound;
		StoryDecodeInc.ConnDBInc = _root.ConnDBInc;
		StoryDecodeInc.HeroName = _root.UserInfo["nickname"].Value;
		StoryDecodeInc.run(_StoryId);

		DTS_init("button hide_skip;\nbutton hide_speed;\n" + StoryDecodeInc.DTSstr);

	}

	/// <summary>
	/// 战斗数据读取成功后
	/// </summary>
	public virtual void data_in(EventData _ED) {

		// Only the first round builds the view, wires the buttons and creates the banner, so later
		// rounds reuse them without adding a second click handler.
		if (NowRound == 1) {
			Controler.create_view();
			event_add_BackwardBt();
			event_add_SpeedUpBt();
			init_top_banner();

			// Restores the speed stored in SceneConfig, which on_SpeedUpBt_click writes.
			Speed = SceneConfig.instance().fightSpeed;
			change_speed(Speed);
		}

		BattleData = _ED.Data as JSONNode;


		// A fresh story decoder is built each round with the current NowRound and passed to
		// BattleDecode; otherwise it is nulled so a previous round's decoder is not reused.
		if (IsStory) {
			StoryDecodeInc = new BattleStoryDecode();
			StoryDecodeInc.PointId = PointId;
			StoryDecodeInc.NowRound = NowRound;
			StoryDecodeInc.ConnDBInc = _root.ConnDBInc;
			StoryDecodeInc.HeroName = _root.UserInfo["nickname"].Value;
			StoryDecodeInc.run();
		}
		else {
			StoryDecodeInc = null;
		}
		// The raw JSON is saved to Input.txt, and then the decoded script is saved; SaveLoad.str
		// ends up holding the script, which replay runs again.
		SaveLoad.str = BattleData.ToString();
		SaveLoad.Save("Input.txt");
			BattleDecode BattleDecodeInc = new BattleDecode();
			BattleDecodeInc.InputJson = _ED.Data as JSONNode;
			BattleDecodeInc.ConnDBInc = _root.ConnDBInc;
			BattleDecodeInc.Point = PointId;
			BattleDecodeInc.IsStory = IsStory;
			BattleDecodeInc.StoryDecodeInc = StoryDecodeInc;
			BattleDecodeInc.NowRound = NowRound;
			BattleDecodeInc.LastOwnCardName = LastOwnCardName;
			BattleDecodeInc._parent = this;
			BattleDecodeInc.run();
			// Cleared so that only this one decode sees the name.
			LastOwnCardName = string.Empty;
			SaveLoad.str = BattleDecodeInc.DTSstr;
			SaveLoad.Save();
			DTS_init(BattleDecodeInc.DTSstr);

	}

	/// <summary>
	/// Re-runs whatever script SaveLoad.str holds; after data_in that is the last decoded round.
	/// </summary>
	public void replay() {
		DTS_init(SaveLoad.str);
	}

	/// <summary>
	/// The listener is registered before the load starts so the response is caught;
	/// battle_file_response removes it again.
	/// </summary>
	public virtual void tdd() {

		EventCenter.instance().add(this, "battle_file_response");

		load_test();
	}

	private void load_test() {
		
		string _url = "Battle.txt";
		string _origString = Path.Combine(Application.streamingAssetsPath, _url);

		_root.NetProxyInc.file_load(_origString, "battle_file_response");
		
	}
	public virtual void battle_file_response(EventData _ED) {

		Controler.create_view();

		DTS_init(_ED.Data as string);

		EventCenter.instance().remove(this, "battle_file_response");
	}

	/// <summary>
	/// Each call replaces DTS with a new parser fed by a newly lexed token stream, dropping any
	/// script already running.
	/// </summary>
	public virtual void DTS_init(string _in_str) {

		DTS = new FightParse();
		DTS._root = _root;
		DTS._parent = this;
		FightLexer FL = new FightLexer ();
		FL.run(_in_str as string);
		DTS.std_in(FL);


		// Forces a garbage collection each time a script starts.
		System.GC.Collect();
	}

	/// <summary>
	/// 初始化战斗背景
	/// </summary>
	public virtual void init_map() {
		NowBackGround = new M_FightMap();
		NowBackGround.Viewer = (Viewer.BackGround.GetComponent(typeof(V_FightMap)) as V_FightMap);
		NowBackGround.TopPointPostion = Viewer.TopPoint;
		NowBackGround._parent = this;
		NowBackGround.init();
	}

	/// <summary>
	/// 初始化参战英雄
	/// </summary>
	private void init_card() {

		CardList = new List<M_FightCard>();

	}

	public virtual void finish_map_tween() {
	}

	/// <summary>
	/// Needs NowBackGround from init_map, because the enemy anchor point is read from it.
	/// </summary>
	public virtual void init_fight() {
		clear_enemy();

		Viewer.LocationUp.position = NowBackGround.get_enemy_location_point();
	}


	/// <summary>
	/// 清空所有的敌人
	/// </summary>
	public virtual void clear_enemy() {
		// RemoveAt shifts the later indices, so after each removal the scan restarts through
		// recursion; the depth equals the number of enemies removed.
		for (int i = 0; i < CardList.Count; i ++) {
			if (CardList[i].CardType == "enemy") {
				CardList[i].Controler.Destroy();

				CardList.RemoveAt(i);

				clear_enemy();
				return;
			}
		}
	}

	/// <summary>
	/// 清空所有的己方武将
	/// </summary>
	public virtual void clear_own(string keep_ids) {
		
		for (int i = 0; i < CardList.Count; i ++) {
			// keep_ids is comma-separated and matched as ",id,". For example, "3,12," becomes
			// ",3,12,", which keeps card 12 but removes card 1. The last id only matches when
			// keep_ids ends with a comma.
			if (CardList[i].CardType == "own" && ("," + keep_ids).IndexOf("," + CardList[i].Id +",")==-1) {
				CardList[i].Controler.Destroy();
				
				CardList.RemoveAt(i);
				
				clear_own(keep_ids);
				return;
			}
		}
	}


	/// <summary>
	/// 获得制定地点及类型的武将
	/// </summary>
	public virtual M_FightCard get_card(string _type, int _location) {

		// Returns the first card matching both type and location, or null.
		for (int i = 0; i < CardList.Count; i ++) {
			if (CardList[i].CardType == _type
				&& CardList[i].Location == _location) {
				return CardList[i];
			}
		}

		return null;

	}


	public virtual JSONNode get_card_json(string _type, int _location) {

		// Returns null before AllHero is set, and also when no hero matches.
		if (AllHero == null) {
			return null;
		}

		foreach (JSONNode _card in AllHero.Childs) {
			if (get_card_type(_card) == _type && _card["site"].AsInt == _location) {
				return _card;
			}
		}

		return null;
	}

	private string get_card_type(SimpleJSON.JSONNode _card) {

		// Any value other than "attacker", including a missing one, counts as enemy.
		if (_card["type"].Value == "attacker") {
			return "own";
		}
		else {
			return "enemy";
		}

	}

	/// <summary>
	/// 设定当前活跃武将
	/// </summary>
	public virtual void set_now_card(M_FightCard _card) {
		// The position is stored before the z is raised, so NowCardPosition keeps the card's
		// earlier z.
		NowCard = _card;
		NowCardPosition = NowCard.Viewer.transform.position;
		set_now_card_order_top();
	}
	
	/// <summary>
	/// 设定当前活跃武将Z轴顶层
	/// </summary>
	public virtual void set_now_card_order_top() {
		// Every card is reset to z 0 first, then only the current card is lifted to z 1; NowCard
		// must not be null.
		set_card_order_normal();
		Vector3 _pos = NowCard.Viewer.transform.position;
		_pos.z = 1;
		NowCard.Viewer.transform.position = _pos;
	}

	/// <summary>
	/// 所有卡牌的Z轴位为0
	/// </summary>
	public virtual void set_card_order_normal() {
		for (int i = 0; i < CardList.Count; i ++) {
			CardList[i].Viewer.HeadTexture.sortingOrder = 0;
			CardList[i].Viewer.set_highlight_off();

			Vector3 _pos = CardList[i].Viewer.transform.position;
			_pos.z = 0;
			CardList[i].Viewer.transform.position = _pos;
		}
	}

	/// <summary>
	/// 播放摄影机动画
	/// </summary>
	public virtual void play_camera_animation(string _name) {
		Camera.main.animation.Play(_name);
	}

	/// <summary>
	/// 按名称移除特效
	/// </summary>
	public virtual void remove_fx_by_name(string _name) {
		// Matching effects are destroyed, but their entries stay in FightFxList.
		for (int i = 0; i < FightFxList.Count; i ++) {
			if (FightFxList[i] != null && FightFxList[i].Name == _name) {
				FightFxList[i].Controler.Destroy();
			}
		}
	}

	public virtual void Awake() {

		EventCenter.instance().add(this, "event_in");
	}

	public virtual void on_BackwardBt_click(EventData _ED) {
		// Node "17-2" is allowed once the proxy reports the node passed; otherwise it needs level
		// 40 and VIP 8. Nodes "17-3" and "17-4" are refused only when both level is under 50 and
		// VIP is under 5, so level 45 with VIP 5 passes. Other codes skip straight away.
		if (NowCode == "17-2") {
			M_BattleProxy M_BattleProxyInc = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy);
			bool _isPass = M_BattleProxyInc.get_normalcopy_point_pass();
			if (!_isPass) {
				if (_root.UserInfo["level"].AsInt < 40 || _root.UserInfo["vip"].AsInt < 8) {
					SceneConfig.instance().show_systemTips("VIP等级达到8级并且主角等级达到40级或者通过该节点");
					return;
				}
			}
		}
		else if (NowCode == "17-3" || NowCode == "17-4") {
			if (_root.UserInfo["level"].AsInt < 50 && _root.UserInfo["vip"].AsInt < 5) {
				SceneConfig.instance().show_systemTips("主角等级达到50级或者VIP等级达到5级");
				return;
			}
		}
		// Flags the running parser to skip, and hides the button so it is only pressed once.
		DTS.IsSkipping = true;
		hide_skipfight_bt();
	}

	public virtual void on_SpeedUpBt_click(EventData _ED) {
		// Speed advances before the level checks, so a refused click still moves the cycle on: 1
		// becomes 1.5, then 2, then 2.5, which wraps back to 1.
		Speed = Speed + 0.5f;
		if (Speed > 2f) {
			Speed = 1f;
		}
		// Under level 5 nothing is applied. Under level 40 only 2 is refused, so 1.5 still goes
		// through.
		if (_root.UserInfo["level"].AsInt < 5) {
			SceneConfig.instance().show_systemTips("主角等级达到5级，方可开启2倍加速");
		}
		else if (_root.UserInfo["level"].AsInt < 40 && Speed > 1.5f) {
			SceneConfig.instance().show_systemTips("主角等级达到40级，方可开启3倍加速");
		}
		else {
			SceneConfig.instance().fightSpeed = Speed;
			change_speed(Speed);
		}
	}

	/// <summary>
	/// The time scale is Speed × 1.3, so 1.5 gives 1.95. The icon only changes for 1, 1.5 and 2.
	/// </summary>
	public virtual void change_speed(float Speed) {
		if (Speed == 1f) {
			Viewer.SpeedUpPic.spriteName = "w_0181";
		}
		else if (Speed == 1.5f) {
			Viewer.SpeedUpPic.spriteName = "w_0183";
		}
		else if (Speed == 2f) {
			Viewer.SpeedUpPic.spriteName = "w_0185";
		}
		Time.timeScale = Speed * 1.3f;
	}

	public virtual void event_add_BackwardBt() {
		// Each call adds another delegate, so calling it twice makes one click fire twice.
		Viewer.BackwardBt.onClick.Add(new EventDelegate(this, "on_BackwardBt_click", 
		                                                new EventData(this)));
	}

	public virtual void event_add_SpeedUpBt() {
		Viewer.SpeedUpBt.onClick.Add(new EventDelegate(this, "on_SpeedUpBt_click", 
		                                                new EventData(this)));
	}
	public virtual void hide_speedup_bt() {
		Viewer.SpeedUpBt.active = false;
	}
	public virtual void show_speedup_bt() {
		Viewer.SpeedUpBt.active = true;
	}
	public virtual void hide_skipfight_bt() {
		Viewer.BackwardBt.active = false;
	}
	public virtual void show_skipfight_bt() {
		Viewer.BackwardBt.active = true;
	}

	/// <summary>
	/// 析构
	/// </summary>
	public virtual void Destroy() {

		// Unregisters the listener that Awake added, then tears down the scene and releases the
		// cached textures and sprites.
		EventCenter.instance().remove(this, "event_in");

		clear_sences();

		SceneConfig.instance().ReleaseTexture();
		SceneConfig.instance().ReleaseSprite();
	}
	public virtual void OnDestroy() {
		// Puts time back to normal speed, since change_speed alters the global scale.
		Time.timeScale = 1f;
	}

	/// <summary>
	/// 清空场景
	/// </summary>
	public virtual void clear_sences() {

		// Afterwards CardList and NowShowWindowList are replaced with new lists, while the effect,
		// sound and dialog lists keep their entries and TopBanner keeps its reference.
		for (int i = 0; i < CardList.Count; i ++) {
			CardList[i].Controler.Destroy();
		}

		for (int i = 0; i < NowShowWindowList.Count; i ++) {
			NowShowWindowList[i].Destroy();
		}
		for (int i = 0; i < FightFxList.Count; i ++) {
			if (FightFxList[i] != null) {
				UnityEngine.Object.Destroy(FightFxList[i].gameObject);
			}
		}
		for (int i = 0; i < FightSoundList.Count; i ++) {
			if (FightSoundList[i] != null) {
				UnityEngine.Object.Destroy(FightSoundList[i].gameObject);
			}
		}
		for (int i = 0; i < FightDialogList.Count; i ++) {
			if (FightDialogList[i] != null) {
				UnityEngine.Object.Destroy(FightDialogList[i].gameObject);
			}
		}
		if (NowMusic != null) {
			NowMusic.stop();
			UnityEngine.Object.Destroy(NowMusic.gameObject);
		}

		CardList = new List<M_FightCard>();
		NowShowWindowList = new List<ControlBase> ();
		if (TopBanner != null) {
			TopBanner.Controler.Destroy();
		}
	}


	/// <summary>
	/// 在当前帧结束时执行的程序
	/// </summary>
	public virtual void wait_frame_end() {
		// After the current frame ends, control returns to SM through on_wait_frame_end_callback.
		StartCoroutine(wait_frames_callback_yield());
	}
	public virtual IEnumerator wait_frames_callback_yield() {
		yield return new WaitForEndOfFrame();

		SM.on_wait_frame_end_callback();
	}

	/// <summary>
	/// 等待几秒之后执行的程序
	/// </summary>
	public virtual void wait_second(float _SecNum) {
		// After _SecNum seconds, which are scaled by Time.timeScale, SM.on_wait_second_callback
		// runs.
		StartCoroutine(wait_second_yield(_SecNum));
	}
	public virtual IEnumerator wait_second_yield(float _SecNum) {
		yield return new WaitForSeconds(_SecNum);
		
		SM.on_wait_second_callback();
	}


	/// <summary>
	/// 状态机自动执行事件
	/// </summary>
	public virtual void event_in(EventData _ED) {

		// Registered in Awake; every event is forwarded to the state machine, so SM must be set
		// first.
		SM.event_in(_ED);
	}


}
