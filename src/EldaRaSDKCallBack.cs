/*
 * Receives string messages from the native side and stores their values in EldaRaSDK's static
 * fields and, for some keys, in the root Config table. TokenArr and DeviceInfoArr follow a start,
 * set, done sequence: start replaces the table, each set adds one key and value, and done either
 * marks the login complete and runs the state machine or reports the device info to the server.
 * Logout returns to StateMainServerStep1, and Update forwards the Escape key to the native side.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class EldaRaSDKCallBack : MonoBehaviour {
	//设置登陆参数
	public void TokenArr(string msg)
	{
		Debug.Log("TokenArr");
		// Each message is split on a fixed separator into command, key and value. A set message
		// needs all three parts, while start and done need only the command. Hashtable.Add throws
		// if the same key arrives twice between two start messages.
		string[] str = Regex.Split(msg,"IUU1024IUU");
		switch(str[0]){
		case "set":	
			Debug.Log("0:"+str[0]+"1:"+str[1]);
			EldaRaSDK.TokenNode.Add(str[1],str[2]);
			break;
		case "done":
			EldaRaSDK.IsLogined =true;
				
			// Login is flagged before the state machine runs, so any state it enters already sees
			// IsLogined as true.
			SceneConfig.instance()._root.SM.run();
			break;
		case "start":
			EldaRaSDK.TokenNode = new Hashtable();
			break;
		}
	}

	//设置设备参数
	public void DeviceInfoArr(string msg)
	{
		Debug.Log("msg:"+msg);
		string[] str = Regex.Split(msg,"IUU1024IUU");
		switch(str[0]){
		case "set":	
			Debug.Log("0:"+str[0]+"1:"+str[1]+"2:"+str[2]);
			EldaRaSDK.DeviceInfoNode.Add(str[1],str[2]);
			break;
		case "done":
			StartCoroutine(deviceInfo());
			break;
		case "start":
			EldaRaSDK.DeviceInfoNode = new Hashtable();
			break;
		}
	}

	//上报设备信息
	IEnumerator deviceInfo(){
		MainCore _root = SceneConfig.instance()._root;
		// The base URL comes from Config, which the MainServerURL callback overwrites when the
		// native side sends one.
		string _Url = (string)_root.Config["MainServerURL"] + "account/deviceinfo?code=" + _root.NetDataPackInc.main_server_deviceinfo();
		Debug.Log(_Url);
		WWW www = new WWW(_Url);
		// The response is awaited but not read.
		yield return www;
	}

	//参数碎循环
	public void Token(string _v)
	{
		EldaRaSDK.Token = _v;
		Debug.Log("Token:");
	}

	public void PartnerId(string _v)
	{
		MainCore _root = SceneConfig.instance()._root;
		_root.Config["PartnerId"] = _v;
		EldaRaSDK.PartnerId = _v;
		Debug.Log("PartnerId:");
		Debug.Log(EldaRaSDK.PartnerId);
	}
	/// <summary>
	/// Writes the same field as PartnerId but leaves Config unchanged.
	/// </summary>
	public void PF(string _v)
	{
		EldaRaSDK.PartnerId = _v;
		Debug.Log("PF:");
		Debug.Log(EldaRaSDK.PartnerId);
	}
	
	public void OpenId(string _v)
	{
		EldaRaSDK.PartnerOpenId = _v;
		Debug.Log("OpenId:");
		Debug.Log(EldaRaSDK.PartnerOpenId);
	}
	
	public void MainServerURL(string _v)
	{
		MainCore _root = SceneConfig.instance()._root;
		_root.Config["MainServerURL"] = _v;
		EldaRaSDK.MainServerURL = _v;
		Debug.Log("MainServerURL:");
		Debug.Log(EldaRaSDK.MainServerURL);
	}
	
	public void SdkVersion(string _v)
	{
		MainCore _root = SceneConfig.instance()._root;
		_root.Config["SdkVersion"] = _v;
		EldaRaSDK.SdkVersion = _v;
		Debug.Log("SdkVersion:");
		Debug.Log(EldaRaSDK.SdkVersion);
	}

	public void GameVersion(string _v)
	{
		MainCore _root = SceneConfig.instance()._root;
		_root.Config["GameVersion"] = _v;
		EldaRaSDK.Version = _v;
		Debug.Log("GameVersion:");
		Debug.Log(EldaRaSDK.Version);
	}

	/// <summary>
	/// GameVersion and Version both set EldaRaSDK.Version, so whichever arrives last wins, while
	/// each keeps its own Config key.
	/// </summary>
	public void Version(string _v)
	{
		MainCore _root = SceneConfig.instance()._root;
		_root.Config["Version"] = _v;
		EldaRaSDK.Version = _v;
		Debug.Log("Version:");
		Debug.Log(EldaRaSDK.Version);
	}

	public void MACAddress(string _v)
	{
		EldaRaSDK.MACAddress = _v;
		Debug.Log("MACAddress:");
		Debug.Log(EldaRaSDK.MACAddress);
	}
	
	public void IDFA(string _v)
	{
		EldaRaSDK.IDFA = _v;
		Debug.Log("IDFA:");
		Debug.Log(EldaRaSDK.IDFA);
	}
	
	public void Device(string _v)
	{
		EldaRaSDK.Device = _v;
		Debug.Log("Device:");
		Debug.Log(EldaRaSDK.Device);
	}

	public void DeviceVersion(string _v)
	{
		EldaRaSDK.DeviceVersion = _v;
		Debug.Log("DeviceVersion:");
		Debug.Log(EldaRaSDK.DeviceVersion);
	}
	
	public void PartnerOpenId(string _v)
	{
		EldaRaSDK.PartnerOpenId = _v;
		Debug.Log("PartnerOpenId:");
		Debug.Log(EldaRaSDK.PartnerOpenId);
	}
	
	public void Logout()
	{
		if(EldaRaSDK.IsLogined)
		{
			EldaRaSDK.IsLogined = false;
			
			SceneConfig.ins._root.SM.change(typeof(StateMainServerStep1));
		}
	}

	public void PurchasedSuccess()
	{
		Debug.Log ("PurchasedSuccess");
	}

	public void PurchasedFail()
	{
		Debug.Log ("PurchasedFail");
	}

	public void VersionCode(string _v)
	{
		Debug.Log ("VersionCode");
	}

	public void Update()
	{        
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			//取消返回键
			EldaRaSDK.escapeEldaRaSDK ();
		}
	}
}
