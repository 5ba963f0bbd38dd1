/*
 * Drives a login and registration screen that talks to a game server. On start it loads a JSON
 * config from streaming assets, restores the last username and sends an init request. The button
 * handlers check their inputs and start coroutines that each build a JSON object, append a
 * signature from sig_data, URL-escape the result into a "code" query parameter, and show the
 * loading overlay until the reply arrives. A reply code of 0 records the login and hands control
 * to the scene state machine. Any other code is looked up in the config to choose a tip message.
 * Every handler reads selfConfig, so it has to be parsed before any button is used.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using SimpleJSON;

public class SelfSDKLogin : MonoBehaviour {
	//按钮脚本引用
	public MVCEventTrigger LoginBtn;
	public MVCEventTrigger QuickRegisterBtn;
	public MVCEventTrigger RegisterBtn;
	
	//输入框脚本引用
	public UIInput LoginName;
	public UIInput LoginPassword;
	public UIInput RegisterName;
	public UIInput RegisterPassword;

	//Object引用
	public GameObject LoginObj;
	public GameObject RegisterObj;
	public GameObject LoadingObj;

	//Tips引用
	public UISprite Tips;
	public UILabel TipsLabel;
	public TweenAlpha TipsTween;

	//json
	private JSONNode selfConfig;

	// Use this for initialization
	void Start () {
		// Config loading starts before the handlers are registered, but it may finish later, so a
		// click before parsing ends would read a null selfConfig.
		StartCoroutine(file_load());

		LoginBtn.onClick.Add(new EventDelegate(this, "on_login_click", new EventData(this, null)));
		QuickRegisterBtn.onClick.Add(new EventDelegate(this, "on_quickRegister_click", new EventData(this, null)));
		RegisterBtn.onClick.Add(new EventDelegate(this, "on_register_click", new EventData(this, null)));
	}

	//显示Loading
	void showLoading(){
		LoadingObj.SetActive(true);
	}

	//隐藏Loading
	void hideLoading(){
		LoadingObj.SetActive(false);
	}

	//显示提示
	void showTips(string tips){
		TipsLabel.text = tips;
		// Alpha is reset to 1 before the tween plays, so a tip that has already faded out becomes
		// visible again.
		Tips.alpha = 1;
		TipsTween.PlayForward();
	}

	//登陆按钮
	public void on_login_click (EventData e) {
		string username = LoginName.value;
		string password = LoginPassword.value;
		// An empty username or password shows the generic "tips" message, and nothing is sent.
		if(username == string.Empty || password == string.Empty){
			string tips = (string)selfConfig["tips"];
			showTips(tips);
		}else{
			StartCoroutine(login_data(username,password));
		}
	}

	//一键注册按钮
	public void on_quickRegister_click (EventData e) {
		StartCoroutine(onekey_register());
	}

	//注册
	public void on_register_click (EventData e) {
		string username = RegisterName.value;
		string password = RegisterPassword.value;
		if(username == string.Empty || password == string.Empty){
			string tips = (string)selfConfig["tips"];
			showTips(tips);
		}else{
			StartCoroutine(register_data(username,password));
		}
	}

	//init_game
	IEnumerator init_game(){
		JSONNode jsonData = new JSONClass();
		jsonData["version"] = selfConfig["GameVersion"];
		jsonData["sdkversion"] = selfConfig["SdkVersion"];
		jsonData["partner_id"] = selfConfig["PartnerId"];
		string jsonStr = jsonData.ToString();
		// The init reply is ignored; waiting for it only serves to close the loading overlay
		// opened by file_load.
		string _Url = (string)selfConfig["MainServerURL"] + "public/init/?code=" + WWW.EscapeURL(jsonData.ToString() + sig_data(jsonStr));
		WWW www = new WWW(_Url);
		yield return www;
		hideLoading();
	}

	//login_data
	IEnumerator login_data(string username,string password){
		showLoading();
		JSONNode jsonData = new JSONClass();
		jsonData["username"] = username;
		jsonData["password"] = password;
		jsonData["partner_id"] = selfConfig["PartnerId"];
		string jsonStr = jsonData.ToString();
		string _Url = (string)selfConfig["MainServerURL"] + "account/login?code=" + WWW.EscapeURL(jsonStr + sig_data(jsonStr));
		WWW www = new WWW(_Url);
		yield return www;
		hideLoading();
		// The reply should hold an integer "code" and, on success, a "content" object with an
		// "id".
		JSONNode data = JSONNode.Parse(www.text);
		int code = data["code"].AsInt;
		if(code == 0){
			file_write(LoginName.value);
			string uin = (string)data["content"]["id"];
			loginsucess(uin);
		}else{
			// On failure the code's string form, such as "3", is used as a key into selfConfig to
			// pick the message shown.
			string tipcode = (string)data["code"];
			string tips = (string)selfConfig[tipcode];
			showTips(tips);
		}
	}

	//登陆完成
	void loginsucess(string id)
	{
		EldaRaSDK.TokenNode = new Hashtable ();
		EldaRaSDK.TokenNode.Add("Uin", id);
		// Uin comes from the server reply, while SessionId is a fixed string.
		EldaRaSDK.TokenNode.Add("SessionId", "s02ls02-32d-2");
		EldaRaSDK.IsLogined = true;
		// Switches the scene state machine to StateMainServerStep2, which leaves this screen.
		SceneConfig.instance()._root.SM.change(typeof(StateMainServerStep2));
	}

	//注册
	IEnumerator register_data(string username,string password){
		showLoading();
		JSONNode jsonData = new JSONClass();
		jsonData["username"] = username;
		jsonData["password"] = password;
		jsonData["partner_id"] = selfConfig["PartnerId"];
		string jsonStr = jsonData.ToString();
		string _Url = (string)selfConfig["MainServerURL"] + "account/register?code=" + WWW.EscapeURL(jsonStr + sig_data(jsonStr));
		WWW www = new WWW(_Url);
		yield return www;
		hideLoading();
		JSONNode data = JSONNode.Parse(www.text);
		int code = data["code"].AsInt;
		if(code == 0){
			file_write(RegisterName.value);
			string uin = (string)data["content"]["id"];
			loginsucess(uin);
		}else{
			string tipcode = (string)data["code"];
			string tips = (string)selfConfig[tipcode];
			showTips(tips);
		}
	}

	//一键注册
	IEnumerator onekey_register(){
		showLoading();
		JSONNode jsonData = new JSONClass();
		jsonData["partner_id"] = selfConfig["PartnerId"];
		string jsonStr = jsonData.ToString();
		string _Url = (string)selfConfig["MainServerURL"] + "account/onekey?code=" + WWW.EscapeURL(jsonStr + sig_data(jsonStr));
		WWW www = new WWW(_Url);
		yield return www;
		hideLoading();
		JSONNode data = JSONNode.Parse(www.text);
		int code = data["code"].AsInt;
		if(code == 0){
			// Quick register only fills the register form with credentials generated by the server
			// and switches to that form; the user still has to press Register.
			RegisterName.value = (string)data["content"]["username"];
			RegisterPassword.value = (string)data["content"]["password"];
			LoginObj.SetActive(false);
			RegisterObj.SetActive(true);
		}else{
			string tipcode = (string)data["code"];
			string tips = (string)selfConfig[tipcode];
			showTips(tips);
		}
	}

	//将用户名写入本地存储（密码不存）
	void file_write(string username){
		PlayerPrefs.SetString("UserName",username);
	}

	//加载配置文件
	IEnumerator file_load(){
		showLoading();

		string _FILE_LINK = Path.Combine(Application.streamingAssetsPath, "SelfSDKConfig.json");
		// Where the streaming assets path is a URL (it contains "://"), the file is fetched with
		// WWW; otherwise it is read straight from disk.
		if (_FILE_LINK.Contains("://"))
		{
			WWW www = new WWW(_FILE_LINK);
			yield return www;
			selfConfig = JSONNode.Parse(www.text);
		}
		else
		{
			selfConfig = JSONNode.Parse(File.ReadAllText(_FILE_LINK));
		}
		LoginName.value = PlayerPrefs.GetString("UserName");
		// Only the username is restored, and any stored "Password" key is removed.
		PlayerPrefs.DeleteKey("Password");
		StartCoroutine(init_game());
	}

	private string sig_data(string _SendStrData){
		// The signing key is placed on both sides of the payload and the whole string is
		// uppercased before MD5.create. For example, key "k" and payload {"a":1} give K{"A":1}K.
		return MD5.create(((string)selfConfig ["RandomKey"] + _SendStrData + (string)selfConfig ["RandomKey"]).ToUpper());
	}
}
