/*
 * Static bridge from the game to the native Android activity. Each public call makes sure the
 * current Unity activity is cached, then invokes the Java method of the same name with a leading
 * underscore, passing a JSON or user-info string where one is given. The static strings, flags and
 * tables hold values that EldaRaSDKCallBack writes when the native side reports back, so they stay
 * at their defaults until those callbacks run.
 */
using UnityEngine;
using System.Collections;

public class EldaRaSDK : MonoBehaviour {
	/// <summary>
	/// Cached on first use by initActivity, and every call below checks it for null first.
	/// </summary>
	public static AndroidJavaObject Activity;//调用原生Activity
	public static string PartnerOpenId = string.Empty;
	public static string PartnerId = string.Empty;
	public static string Version = string.Empty;
	public static string SdkVersion = string.Empty;
	public static string Token = string.Empty;
	public static string AccountId = string.Empty;
	public static string SessionId = string.Empty;
	public static string UserId = string.Empty;
	public static string NickName = string.Empty;
	public static string SCURITYCODE = "YOUR_SECURITY_CODE";
	public static string AreaId = string.Empty;
	public static bool IsLogined = false;
	public static bool IsDebug = false;
	public static bool IsDeviceInfo = false;
	public static string MainServerURL = "http://gameserver.example/api2/";

	public static string IDFA = string.Empty;
	public static string MACAddress = string.Empty;
	public static string Device = string.Empty;
	public static string DeviceVersion = string.Empty;
	/// <summary>
	/// Filled by EldaRaSDKCallBack.TokenArr and DeviceInfoArr: a start message replaces the table
	/// with a new one, and each set message adds one key.
	/// </summary>
	public static Hashtable TokenNode = new Hashtable ();
	public static Hashtable DeviceInfoNode = new Hashtable ();

	public static void initEldaRaSDK()
	{
		Debug.Log ("initEldaRaSDK");
		if(Activity == null)
			initActivity();
		Activity.Call("_initEldaRaSDK");
	}
	public static void loginEldaRaSDK()
	{
		if(Activity == null)				
			initActivity();		
		Activity.Call("_loginEldaRaSDK");
	}

	public static void logoutEldaRaSDK()
	{
		if(Activity == null)				
			initActivity();		
		Activity.Call("_logoutEldaRaSDK");
	}

	public static void buyEldaRaSDK(string _json)
	{
		if(Activity == null)				
			initActivity();	
		Activity.Call("_buyEldaRaSDK", _json);
	}

	public static void setUserInfo(string _userInfo)
	{
		if(Activity == null)				
			initActivity();		
		Activity.Call("_setUserInfo", _userInfo);
	}
	
	public static void escapeEldaRaSDK()
	{
		if(Activity == null)				
			initActivity();		
		Activity.Call("_escapeEldaRaSDK");
	}

	public static void initActivity()
	{
		// Looks up UnityPlayer.currentActivity, so it depends on the Unity Android player.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static void getDeviceInfo(){
		Debug.Log ("getDeviceInfo");
		if(Activity == null)				
			initActivity();		
		Activity.Call("_getDeviceInfo");
	}

	public static string getIDFA(){
		return IDFA;
	}

	public static string getMACAddress(){
		return MACAddress;
	}
}
