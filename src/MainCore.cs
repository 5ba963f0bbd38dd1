using UnityEngine;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;

/// <summary>
/// Root of the game (every model's _root): builds the scene roots and services at start, holds the
/// shared player data, and turns socket frames into events.
/// </summary>
public class MainCore : MonoBehaviour {
	public JSONNode Config;
	public JSONNode MVCConfig;
	public MVCManager MVCManagerInc;
	public NetProxy NetProxyInc;
	public NetDataPack NetDataPackInc;
	public ConnDB ConnDBInc;
	public BagData BagDataInc;
	public HeroServiceDao heroService;
	public StateMachine SM;
	public Transform NGUIRoot;

	public JSONNode UserInfo;
	public JSONNode Modules;
	public JSONNode RedModeulesInfo;
	public JSONNode GuildInfo;
	public JSONNode OnlineGiftInfo;
	public JSONNode VIPWelfareInfo;
	public int lastLevel;
	public bool isNewUserFight;

	/// <summary>
	/// Display modes of the info windows (M_HeroInfo/M_EquipInfo.SetInfo).
	/// </summary>
	public static class WINDOW_CONTROLLER_TYPE {
		public const int INFO_DISPLAY = 3;
		public const int INFO_DISPLAY_TREASURE = 5;
		public const int INFO_DISPLAY_EQUIP = 6;
	}

	private static string[] starColors = { "[ffffff]", "[ffffff]", "[00ff00]", "[00ffff]", "[ff00ff]", "[ff7a00]" };
	private static string[] starIconBgs = { "zcard_0006_1", "zcard_0006_1", "zcard_0003_2", "zcard_0004_3", "zcard_0005_4" };

	void Awake() {
		SceneConfig.ins = new SceneConfig();
		SceneConfig _scene = SceneConfig.instance();
		_scene._root = this;
		_scene.Model = new GameObject("Model").transform;
		NGUIRoot = new GameObject("UI Root").transform;
		NGUIRoot.gameObject.AddComponent(typeof(UIRoot));
		_scene.NGUIRoot = NGUIRoot;
		// The scene's UI camera (found by name; the battle shakes it with its Animation).
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.AddComponent(typeof(Camera));
		uiCamera.AddComponent(typeof(Animation));
		uiCamera.transform.parent = NGUIRoot;
		_scene.LoadingMc = _scene.Load("Loading").transform;
		_scene.SystemTipsMc = _scene.Load("SystemTips").transform;
		_scene.MainAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		EventCenter.ins = _scene.BuildScriptObject(typeof(EventCenter)).GetComponent(typeof(EventCenter)) as EventCenter;

		// Config must be there before the first view is built (IsPrototype).
		Config = JSONNode.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "Config.json")));
		MVCConfig = JSONNode.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "MVCConfig.json")));
		MVCManagerInc = new MVCManager();
		NetDataPackInc = new NetDataPack(this);
		NetProxyInc = gameObject.AddComponent(typeof(NetProxy)) as NetProxy;
		NetProxyInc._root = this;
		NetProxyInc.SockProxy = gameObject.AddComponent(typeof(AsynchronousSocketClient)) as AsynchronousSocketClient;
		NetProxyInc.SockProxy.Proxy = NetProxyInc;
		ConnDBInc = new ConnDB();

		SM = new StateMachine(this);
		SM.change(typeof(StateMainServerStep1));
	}

	/// <summary>
	/// A relay frame: id "P13-1" is the reply event Php_13_1, id "S10-3" the push Socket_10_3. A
	/// refused one (non-zero code) shows the code's text and fires only the name + "_error" event.
	/// </summary>
	public void socket_in(string _MsgId, string _MsgStr) {
		bool reply = _MsgId[0] == 'P';
		string name = (reply ? "Php_" : "Socket_") + _MsgId.Substring(1).Replace('-', '_');
		JSONNode data = JSONNode.Parse(_MsgStr);
		if(reply)
			SceneConfig.instance().hide_loading();
		int code = data["code"].AsInt;
		if(code != 0) {
			SceneConfig.instance().show_systemTips(getLanguageByCode(code));
			name += "_error";
		}
		EventCenter.instance().asyn_send(this, name, data);
	}

	/// <summary>
	/// Loads the player's data once the socket is up.
	/// </summary>
	public void socket_connected() {
		InitGameData initData = gameObject.AddComponent(typeof(InitGameData)) as InitGameData;
		initData._root = this;
		// InitGameData counts the notice reply but does not subscribe to it itself.
		EventCenter.instance().add(initData, "http_response");
		initData.init();
	}

	public void socket_disconnect() {
		showTipsPanel(M_CommonTipsPanel.PanelType.Offine, "与服务器的连接已断开");
	}

	public void showDisconnect() {
		showTipsPanel(M_CommonTipsPanel.PanelType.Offine, "您的账号已在别处登录");
	}

	public C_CommonTipsPanel showTipsPanel(M_CommonTipsPanel.PanelType type, string tips) {
		C_CommonTipsPanel panel = new C_CommonTipsPanel();
		MVCManagerInc.add_control("C_CommonTipsPanel", panel);
		panel.Modeler.setState(type);
		panel.Modeler.setTips(tips);
		return panel;
	}

	/// <summary>
	/// Copies the purse values (copper, gold...) into UserInfo at once, then redraws the top bar.
	/// </summary>
	public void RefreshPurse(JSONNode purse) {
		JSONClass values = purse as JSONClass;
		if(values == null)
			return;
		foreach(KeyValuePair<string, JSONNode> item in values)
			UserInfo[item.Key] = item.Value;
		EventCenter.instance().asyn_send(this, "RefreshUserInfo", UserInfo);
	}

	/// <summary>
	/// When the top bar takes new user info: a level above lastLevel takes the main hero with it,
	/// notes the system it opens and shows the level-up screen (which reads lastLevel), then keeps
	/// the new level.
	/// </summary>
	public void checkLevelUp() {
		int level = UserInfo["level"].AsInt;
		if(level <= lastLevel)
			return;
		heroService.RoleLevelUp(level);
		SceneConfig.instance().checkNewSystem(level, lastLevel);
		MVCManagerInc.add_control("C_LevelUp", new C_LevelUp());
		lastLevel = level;
	}

	/// <summary>
	/// Colour tag for a star level (1-5); 4 and 5 are also the male and female name colours.
	/// </summary>
	public string getTextColorByStars(int stars) {
		return starColors[stars < 0 ? 0 : stars < starColors.Length ? stars : starColors.Length - 1];
	}

	/// <summary>
	/// Icon background for heroes of up to 4 stars.
	/// </summary>
	public string getHeroIconBgSpriteByStars(int stars) {
		return starIconBgs[stars < 0 ? 0 : stars < starIconBgs.Length ? stars : starIconBgs.Length - 1];
	}

	/// <summary>
	/// Text for an error or text code from Config's "language" section; the code itself if absent.
	/// </summary>
	public string getLanguageByCode(int code) {
		JSONNode text = Config["language"][code.ToString()];
		return text != null ? (string)text : code.ToString();
	}

	/// <summary>
	/// The row of table with this id, or null.
	/// </summary>
	public JSONNode getData(string table, string id) {
		SQLiteQuery qr = new SQLiteQuery(ConnDBInc.DB, "SELECT * FROM " + table + " WHERE id = ?");
		qr.Bind(id);
		JSONNode row = qr.Step() ? qr.GetOneData() : null;
		qr.Release();
		return row;
	}

	/// <summary>
	/// Commands of the login screens ("register" nickname, "http_request" invite code) to the current step.
	/// </summary>
	public void send(string cmd, string arg) {
		SM.Current.send(cmd, arg);
	}

	public void log(string msg) {
		SceneConfig.instance().show_systemTips(msg);
	}

	public void show_heropropertychange(string tips) {
		SceneConfig.instance().show_systemTips(tips);
	}
}
