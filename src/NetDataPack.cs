/*
 * Builds the request strings sent to the servers. Each method fills a JSON object from MainCore
 * config values, SDK device data or its arguments, then serializes it. It appends the MD5
 * signature from sign_main_data or sign_area_data and URL-escapes the result. Main-server methods
 * return only that escaped string, while area_data wraps it in a prefixed line carrying the area
 * server URL and a code query parameter, which NetProxy sends over the socket. The object keeps
 * only the MainCore reference given to its constructor.
 */
using UnityEngine;
using System;
using System.Collections;

public class NetDataPack {

	private MainCore _root;		//根REMOTE对象引用

	
	public NetDataPack ( MainCore _Root ) {
		//获取根REMOTE对象
		_root = _Root;
	}
	
	public virtual string main_server_step_1(){
		SimpleJSON.JSONNode Nodes = new SimpleJSON.JSONClass();
		Nodes["version"]	 = _root.Config["GameVersion"];
		Nodes["sdkversion"]	 = _root.Config["SdkVersion"];
		Nodes["partner_id"] = _root.Config["PartnerId"];
		Nodes["mac"] = EldaRaSDK.MACAddress;
		Nodes["idfa"] = EldaRaSDK.IDFA;
		Nodes["device"] = EldaRaSDK.Device;
		Nodes["deviceversion"] = EldaRaSDK.DeviceVersion;
		
		string tmpStr = Nodes.ToString();
		// The signature follows the JSON text directly with no separator, and the two are escaped
		// together as one string.
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public virtual string main_server_step_2() {
		SimpleJSON.JSONNode Nodes = new SimpleJSON.JSONClass();
		// Every key and value in the SDK token table is cast to string, so a non-string entry
		// throws InvalidCastException.
		Hashtable nodes = EldaRaSDK.TokenNode;
		foreach (DictionaryEntry node in nodes) {
			string key 	  = (string)node.Key;
			string value  = (string)node.Value;
			Nodes[key]	  = value;
		}
		// This is set after the copy, so it replaces any partner_id taken from the token table.
		Nodes["partner_id"]	= _root.Config["PartnerId"];
		
		string tmpStr = Nodes.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public virtual string main_server_get_area_list() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"] 	= _root.Config["AccountId"];
		N["sessionid"]  	= _root.Config["SessionId"];

		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public virtual string main_server_register_area() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"] 	= _root.Config["AccountId"];
		N["nickname"] 		= _root.Config["NickName"];
		N["gender"] 		= _root.Config["Gender"];
		N["sessionid"] 		= _root.Config["SessionId"];

		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public virtual string main_server_login_area() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"] 	= _root.Config["AccountId"];
		N["sessionid"] 		= _root.Config["SessionId"];
		N["user_id"] 		= _root.Config["UserId"];

		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public virtual string area_code_data(SimpleJSON.JSONNode jsonData) {
		// Writes into the caller's node, so the passed JSON object keeps user_id and sessionid
		// afterwards.
		jsonData["user_id"] = _root.Config["UserId"];
		jsonData["sessionid"] = _root.Config["SessionId"];
		return area_data(jsonData.ToString());
		
	}
	
	public virtual string area_data(string _Data) {
		// The prefix and AreaServerURL stay unescaped; only the data plus its signature after
		// "?code=" is escaped.
		return "01P" + (string)_root.Config["AreaServerURL"] + "?code=" + WWW.EscapeURL(_Data + sign_area_data(_Data));
	}
	//游服代码结束
	
	public string main_server_notice_list() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["version"] 		= _root.Config["GameVersion"];
		N["sdkversion"] 	= _root.Config["SdkVersion"];
		N["partner_id"] 	= _root.Config["PartnerId"];
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public string main_server_feedback_list() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"] 	= _root.Config["AccountId"];
		N["user_id"] 		= _root.Config["UserId"];
		// Always asks for the first page.
		N["page"] 			= "1";
		N["area_id"]		= _root.Config["AreaId"];
		N["sessionid"] 		= _root.Config["SessionId"];
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public string main_server_feedback_creat(string content, string type) {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"] 	= _root.Config["AccountId"];
		N["area_id"] 		= _root.Config["AreaId"];
		N["user_id"] 		= _root.Config["UserId"];
		N["sessionid"] 		= _root.Config["SessionId"];
		N["content"] 		= content;
		N["type"]			= type;
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public string main_server_beatcode(string code) {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["code"] 			= code;
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public string main_server_deviceinfo() {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		Hashtable nodes = EldaRaSDK.DeviceInfoNode;
		foreach (DictionaryEntry node in nodes) {
			string key 		= (string)node.Key;
			string value 	= (string)node.Value;
			N[key]			= value;
		}
		// These are assigned after the device table copy, so they override device keys with the
		// same names.
		N["account_id"] 	= _root.Config["AccountId"];
		N["sessionid"] 		= _root.Config["SessionId"];
		N["version"] 		= _root.Config["GameVersion"];
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	public string main_order_request(int num, string productId) {
		SimpleJSON.JSONNode N = new SimpleJSON.JSONClass();
		N["account_id"]		= _root.Config["AccountId"];
		// The count is sent as a string, like every other field.
		N["nums"]			= num.ToString();
		N["sessionid"] 		= _root.Config["SessionId"];
		N["user_id"] 		= _root.Config["UserId"];
		N["area_id"] 		= _root.Config["AreaId"];
		N["product_id"] 	= productId;
		
		string tmpStr = N.ToString();
		return WWW.EscapeURL(tmpStr + sign_main_data(tmpStr));
	}
	
	//把数据签名
	private string sign_main_data(string _SendStrData) {
		// The key is placed on both sides of the data and the whole string is uppercased before
		// hashing, so the letter case of the JSON text does not change the signature.
		return MD5.create(((string)_root.Config["RandomKey"] + _SendStrData + (string)_root.Config["RandomKey"]).ToUpper());
	}
	
	//把数据签名
	private string sign_area_data(string _SendStrData) {
		// Uses the same key-data-key form as sign_main_data.
		return MD5.create(((string)_root.Config["RandomKey"] + _SendStrData + (string)_root.Config["RandomKey"]).ToUpper());
	}
}
