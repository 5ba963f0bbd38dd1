/*
 * Handles one row of a sign-in or level-reward list. setInfo stores the row's mode and its day or
 * level, sets the title from a language template, applies the status and builds one common icon
 * per comma-separated reward. The receive button sends the claim request for that mode, and the
 * owning screen later calls refreshInfo with the updated row.
 */
using UnityEngine;

using SimpleJSON;
using System;

public class M_SignInItem : ModelBase {

	public V_SignInItem Viewer;	
	public C_SignInItem Controler;
	/**
	 * 可领取:completed
	 * 进行中:inprogress
	 * 已领取:finished
	 */
	private string status;
	/// <summary>
	/// The day or level from the row, sent back with the claim.
	/// </summary>
	private string param;
	/**
	 * 连续签到:1
	 * 累计签到:2
	 * 等级奖励:3
	 * 等级奖励:4
	 */
	private int itemType;
	
	public M_SignInItem()
	{
	}
	
	public void init()
	{
		if(Viewer.ReceiveBtn != null) {
			Viewer.ReceiveBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this)));
		}		
	}
	
	public void Destroy() {
		
	}
	
	public void on_click(EventData e)
	{
		JSONNode sendData = new JSONClass();
		sendData["data"] = new JSONClass();
		// The mode picks the request: 1 sends 30-3 with the day, 2 sends 30-2 with the day, and 3
		// sends 31-2 with the level.
		switch(itemType){
		case 1:
			sendData["code"] = "30-3";
			sendData["data"]["day"] = param;
			break;
		case 2:
			sendData["code"] = "30-2";
			sendData["data"]["day"] = param;
			break;
		case 3:
			sendData["code"] = "31-2";
			sendData["data"]["level"] = param;
			break;
		}
		_root.NetProxyInc.send_to_socket_php(sendData, true);
	}
	
	
	
	public void refreshInfo(JSONNode info)
	{			
		status = info["status"];
		// In progress: the row is greyed, the tag is hidden and the button's collider is disabled
		// so it cannot be clicked.
		if(status == "inprogress"){
			Viewer.Gray.ChangeGrey();
			Viewer.Tag.SetActive(false);
			(Viewer.ReceiveBtn.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
		}else if(status == "finished"){
			Viewer.ReceiveBtn.gameObject.SetActive(false);
			Viewer.Tag.SetActive(true);
		}else{
			Viewer.Tag.SetActive(false);
		}		
	}
	
	public void setInfo(JSONNode info, int mtype)
	{
		itemType = mtype;
		switch(itemType){
		case 1:
			param = info["day"];
			Viewer.Name.text = _root.getLanguageByCode(10012).Replace("$X$",param);
			refreshInfo(info);
			break;
		case 2:
			param = info["day"];
			Viewer.Name.text = _root.getLanguageByCode(10013).Replace("$X$",param);
			refreshInfo(info);
			break;
		case 3:
			param = info["level"];
			Viewer.Name.text = _root.getLanguageByCode(10016).Replace("$X$",param);
			refreshInfo(info);
			break;
		// Mode 4 only previews rewards: it uses a fixed title and applies no status.
		case 4:
			param = info["level"];
			Viewer.Name.text = "达到$X$级可能获得".Replace("$X$",param);
			break;
		}
		
		setRewards(info["rewarddata"]);
	}
	
	private void setRewards(string _rewarddata)
	{
		// Each comma-separated entry is a kind|id|count reward string passed to setRewardInfo;
		// "1|0|500,3|1001|2" makes two icons.
		string[] rewardArray = _rewarddata.Split(","[0]);
		int length = rewardArray.Length;
		string info;
		Transform itemInstantiate;
		Transform itemParent = Viewer.Grid.transform;
		for(int i=0;i<length;i++){
			info = rewardArray[i];
			itemInstantiate = Instantiate(Viewer.RewardMC) as Transform;
			itemInstantiate.name = "icon" +i;
			itemInstantiate.parent = itemParent;
			itemInstantiate.localPosition = Vector3.zero;
			itemInstantiate.localScale = Vector3.one;
			C_CommonIcon iconC = new C_CommonIcon();
			iconC.Build(itemInstantiate.gameObject,this.transform);
			iconC.Modeler.setRewardInfo(info);
		}
		Viewer.Grid.Reposition();
	}
} // M_SignInItem
