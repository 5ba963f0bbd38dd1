/*
 * Runs the login data load: it requests user info, the hero list, bag items, red-dot data and the
 * notice list, then waits until all five replies have arrived. Each reply handler unregisters
 * itself, stores its part in MainCore and calls checkInitOver, which counts replies. On the fifth,
 * a level 1 player is sent straight into a scripted first battle, while others get the Home
 * controllers, the notice panel and the stored red-dot data. Loading is then hidden and the
 * component destroys itself.
 */
using UnityEngine;
using System.Text;

public class InitGameData : MonoBehaviour {

	public MainCore _root;

	/// <summary>
	/// Counts finished replies; it must reach sendNums, which equals the five requests sent by
	/// init.
	/// </summary>
	private int receiverNums;
	private int sendNums = 5;

	private SimpleJSON.JSONNode noticeListData;
	private SimpleJSON.JSONNode redInfo;

	public void init ()
	{
		this.receiverNums = 0;
		// Handlers are registered before the requests go out, so no reply can arrive unheard.
		EventCenter.instance().asyn_add(this, "Php_13_1");
		EventCenter.instance().asyn_add(this, "Php_18_1");
		EventCenter.instance().asyn_add(this, "Php_11_1");
		EventCenter.instance().asyn_add(this, "Php_11_4");
		this.get_user_info();
		this.get_squad_data();
		this.get_bag_data();
		//拉取游戏公告
		this.noticeList();
		this.getRedInfo();
	}

	/// <summary>
	/// 拉取角色背包物品数据
	/// </summary>
	public void get_bag_data()
	{
		SimpleJSON.JSONNode _info = new SimpleJSON.JSONClass();
		_info["code"] = "13-1";
		_info["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}

	/// <summary>
	/// 初始化背包物品数据
	/// </summary>
	public void Php_13_1(EventData _v)
	{
		// Each handler unregisters first, so it runs only once.
		EventCenter.instance().remove(this, "Php_13_1");
		SimpleJSON.JSONNode receiveData = _v.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONArray itemList = receiveData["content"]["items"] as SimpleJSON.JSONArray;
		BagData bag = new BagData();
		bag._root = this._root;
		this._root.BagDataInc = bag;
		bag.init(itemList);
		this.checkInitOver();
	}

	/// <summary>
	/// 拉取英雄列表数据
	/// </summary>
	public void get_squad_data()
	{
		SimpleJSON.JSONNode _info = new SimpleJSON.JSONClass();
		_info["code"] = "18-1";
		_info["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}

	/// <summary>
	/// 创建英雄列表对象
	/// </summary>
	public void Php_18_1(EventData _v)
	{
		EventCenter.instance().remove(this, "Php_18_1");
		SimpleJSON.JSONNode receiveData = _v.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode userData = receiveData["content"];
		// init must precede initHeroList, since it creates the collections that initHeroList
		// fills.
		HeroServiceDao hero = new HeroServiceDao();
		this._root.heroService = hero;
		hero.init(this._root);
		SimpleJSON.JSONArray _heroList = userData["herolist"] as SimpleJSON.JSONArray;
		_root.heroService.initHeroList(_heroList);
		this.checkInitOver();
	}
	
	/// <summary>
	/// 拉取用户数据
	/// </summary>
	public void get_user_info()
	{
		SimpleJSON.JSONNode _info = new SimpleJSON.JSONClass();
		_info["code"] = "11-1";
		_info["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	/// <summary>
	/// 创建用户数据对象
	/// 初始化各项配置信息
	/// </summary>
	public void Php_11_1(EventData e)
	{
		EventCenter.instance().remove(this, "Php_11_1");
		SimpleJSON.JSONNode receiveData = e.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode userData = receiveData["content"];
		this._root.UserInfo = userData["userinfo"];
		this._root.Modules = userData["modules"];
		this._root.lastLevel = userData["userinfo"]["level"].AsInt;
		this.checkInitOver();
	}

	private void getRedInfo()
	{
		SimpleJSON.JSONNode _info = new SimpleJSON.JSONClass();
		_info["code"] = "11-4";
		_info["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_info, false);
	}

	public void Php_11_4(EventData e)
	{
		EventCenter.instance().remove(this, "Php_11_4");
		SimpleJSON.JSONNode receiveData = e.Data as SimpleJSON.JSONNode;
		this.redInfo = receiveData["content"];
		this._root.RedModeulesInfo = redInfo["update"];
		// Only the first online gift entry is kept.
		this._root.OnlineGiftInfo = redInfo["onlinegiftlist"][0];
		this.checkInitOver();
	}

	private void noticeList()
	{
		string url = (string)_root.Config["MainServerURL"] + "public/notice?code=" + _root.NetDataPackInc.main_server_notice_list();
		_root.NetProxyInc.http_request(url);
	}

	public void http_response(EventData _ED)  
	{  
		SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(_ED.Data as string);
		int code =  node ["code"].AsInt;
		if (code == 0) {
			this.noticeListData = node;
		} else {
			SceneConfig.instance().show_systemTips(this._root.getLanguageByCode(code));
		}
		this.checkInitOver();
	}

	/// <summary>
	/// 检测数据加载是不是全部完成,并创建User
	/// </summary>
	private void checkInitOver()
	{
		this.receiverNums += 1;
		if (this.receiverNums == this.sendNums) {
			//EldaRaSDK
	        StringBuilder strData = new StringBuilder();
			strData.Append("ServerId?");
			strData.Append((string)this._root.Config["AreaId"]);
			strData.Append(",RoleId?");
			strData.Append((string)this._root.UserInfo["id"]);
			strData.Append(",RoleName?");
			strData.Append((string)this._root.UserInfo["nickname"]);
			strData.Append(",Grade?");
			strData.Append((string)this._root.UserInfo["level"]);
			strData.Append(",ServerName?");
			strData.Append((string)this._root.Config["AreaName"]);
			EldaRaSDK.setUserInfo(strData.ToString());
	        // A level 1 player skips Home entirely and goes into battle for copy 1, point 1001.
	        if (this._root.UserInfo["level"].AsInt == 1) {
	            //由于新手，会直接发战斗指令，这里不能初始化任何业务
	            //fix bug ：关闭状态切回游戏时，游戏没有任何业务
	            this._root.isNewUserFight = true;
				
				C_BattleProxy battleProxy = new C_BattleProxy();
				this._root.MVCManagerInc.add_control("C_BattleProxy", battleProxy);				
				SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
				data["code"] = "17-2";
				data["round"].AsInt = 1;
				data["copy_id"] = "1";
				data["point_id"] = "1001";
				data["difficulty"] = "-1";
				this._root.MVCManagerInc.send("C_BattleProxy", "get_data", data);
	        } else {

				this._root.MVCManagerInc.add_control_json(this._root.MVCConfig["Home"]);
				//拉取公告
				if (null != this.noticeListData) {
					C_Announce announceControl = new C_Announce();
					this._root.MVCManagerInc.add_control("C_Announce", announceControl);
					announceControl.Modeler.SetInfo(this.noticeListData);
	            }
				if (null != this.redInfo) {
					// The stored red-dot data is sent again under the same event name, after this
					// object has unregistered from it.
					EventCenter.instance().asyn_send(this, "Php_11_4", this.redInfo);
				}

				SceneConfig.instance().PlayMainAudio();
	        }

			SceneConfig.instance().hide_loading();
			// Removes only this component, once every reply has been handled.
			Destroy(this);
		}
	}
}
