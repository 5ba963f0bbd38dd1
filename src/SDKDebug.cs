using UnityEngine;

public class SDKDebug : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Writes only when EldaRaSDK.IsDebug is true; otherwise the message is dropped.
	/// </summary>
	void Log(string str){
		if(EldaRaSDK.IsDebug) Debug.Log(str);
	}
}
