/*
 * Runs the cumulative-login reward window around one request code, 38-14. init registers its reply
 * and asks for the list. A tag 1 reply builds one row per reward entry and animates the rows in. A
 * tag 2 reply marks the claimed row, applies rewards and purse, and opens a reward window. Rows
 * report their index through setCurrenrRewardIndex when clicked, and both reply kinds refresh the
 * login-day count and activity dates.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class M_TotalLoginReward : ModelBase
{
	public V_TotalLoginReward Viewer;
	public C_TotalLoginReward Controler;
	
	private int _currentDay;
	
	private int _currentRewardIndex;
	
	/// <summary>
	/// Rows are added in list order, so a row's position matches the index passed to its setInfo.
	/// </summary>
	private List<C_TotalLoginRewardItem> itemList = new List<C_TotalLoginRewardItem> ();
	
	public void init ()
	{				
		EventCenter.instance ().asyn_add (this, "Php_38_14");
		
		sendPhp ();
	}
	
	public void Destroy () {
		EventCenter.instance().remove(this, "Php_38_14");
	}

	//发送协议 
	private void sendPhp ()
	{
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass ();
		send ["code"] = "38-14";
		send ["data"] ["type"] = "1";
		_root.NetProxyInc.send_to_socket_php (send, true);
	}
	
	//处理php回包 
	private void Php_38_14 (EventData e)
	{
		SimpleJSON.JSONNode json = e.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode content = json ["content"];
		
		string _tag = (string)content ["tag"];
		// This is parsed before setItemList runs, because each row compares its day against it.
		_currentDay = int.Parse ((string)content ["logins"]);
		string _starttime = (string)content ["starttime"];
		string _endtime = (string)content ["endtime"];
		string _status = (string)content ["status"];
		SimpleJSON.JSONArray _loginrewardlist = content ["loginrewardlist"] as SimpleJSON.JSONArray;
		
		if (_tag == "1")
		{ //主动请求 			
			setItemList (_loginrewardlist);		
			
		} else if (_tag == "2")
		{ //领取回包
			
			// Picks the row whose index was last reported through setCurrenrRewardIndex.
			C_TotalLoginRewardItem itemer = itemList[_currentRewardIndex];
			// Passing "false" greys out and disables the claimed row's button.
			itemer.Modeler.setButtonState ("false");
			
			
			SimpleJSON.JSONNode _purse = content["purse"];
			
			SimpleJSON.JSONNode r_node = content["rewards"];
			RewardData _reward = new RewardData();
			_reward.init(_root, r_node);
			
			_root.RefreshPurse(_purse);
			
			Transform rewardMC = Instantiate(Viewer.rewardMC) as Transform;
			rewardMC.parent = Viewer.transform;
			rewardMC.localPosition = Vector3.zero;
			rewardMC.localScale = Vector3.one;
			
			C_RewardWindow ctl = new C_RewardWindow();
			_root.MVCManagerInc.add_control("C_RewardWindow", ctl);
			ctl.Build(rewardMC.gameObject, transform);
			ctl.Modeler.setInfo(_reward);	
		}	
		
		Viewer.LoginDay.text = _currentDay + string.Empty;		
		Viewer.ActivityTime.text = "活动时间： " + getFormatTime(long.Parse(_starttime)) + " —— " + getFormatTime(long.Parse(_endtime));
	}
	
	private void setItemList (SimpleJSON.JSONArray jsonArray)
	{		
		for (int i = 0; i < jsonArray.Count; i++)
		{
			Transform item = Instantiate (Viewer.Item) as Transform;
			item.parent = Viewer.Grid.transform;
			item.localPosition = Vector3.zero;
			item.localScale = Vector3.one;	
			
			SimpleJSON.JSONNode jsonInfo = jsonArray [i];
            
        	C_TotalLoginRewardItem itemer = new C_TotalLoginRewardItem();;
			itemer.Build(item.gameObject,transform);
			itemer.Modeler.setInfo (jsonInfo, _currentDay, i);
			itemList.Add(itemer);
		}
		
		Viewer.ScrollView.ResetPosition ();
		Viewer.Grid.Reposition ();
        
        StartCoroutine(setItemAnimation());
	}
    
    private IEnumerator setItemAnimation()
    {
        // The first three rows slide to x 630 over 0.3 s, each starting 0.1 s after the previous
        // one, and the rest jump there at once. With five rows, rows 3 and 4 are placed about 0.3
        // s after the first tween starts.
        for(int i = 0; i < itemList.Count; i++)
        {
            if(i < 3)
            {
                TweenPosition.Begin(itemList[i].Viewer.gameObject,0.3f,new Vector3(630,itemList[i].Viewer.transform.localPosition.y,0));
                yield return new WaitForSeconds(0.1f);
            }else{
                itemList[i].Viewer.transform.localPosition = new Vector3(630,itemList[i].Viewer.transform.localPosition.y,0);
            }
        } 
    }
	
	//格式化时间戳 
	private string getFormatTime (long time)
	{
		// Treats the value as seconds since the Unix epoch and keeps only the calendar day via
		// Date, so 86400 lands one day after the epoch.
		DateTime start = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds (time);
		DateTime nrTime = start.Date;
		return nrTime.ToString ("yyyy-MM-dd hh:mm:ss");
	}
	
	public void setCurrenrRewardIndex (int index)
	{
		_currentRewardIndex = index;
	}
}
