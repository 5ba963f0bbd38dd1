/*
 * Fills one login reward row. setInfo reads the day, state and reward list from its JSON entry,
 * builds one icon per comma-separated reward, and sets the claim button state. Clicking the button
 * asks the server to claim that day and reports the row's index to the parent model.
 */
using UnityEngine;

public class M_TotalLoginRewardItem : ModelBase {

	public C_TotalLoginRewardItem Controler;
	public V_TotalLoginRewardItem Viewer;
	
	private string _day;
	private string _status;
	private int _currentDay;
	private int _currentIndex;

	public void init ()
	{
		Viewer.RecieveBtn.onClick.Add (new EventDelegate (this, "recieve_on_click", new EventData (this, null)));
	}
	
	public void setInfo (SimpleJSON.JSONNode jsonInfo,int currentDay,int index)
	{	
		string rewardData = (string)jsonInfo["rewarddata"];
		_status = (string)jsonInfo ["state"];
		_day = (string)jsonInfo ["day"];
		_currentDay = currentDay;
		
		Viewer.DayText.text = "登陆" + _day + "天礼包"; 
		
		setRewardItem (rewardData);		
		// _day and _currentDay are assigned above because setButtonState reads them.
		setButtonState (_status);
		
		_currentIndex = index;
	}
	
    public void setRewardItem (string rewardData)
    {
        // An empty rewardData still splits into one empty entry, so one icon is created.
        string[] iconData = rewardData.Split (new char[1]{ ',' });

        foreach (string data in iconData)
        {
            Transform icon = Instantiate (Viewer.RewardItem) as Transform;
            icon.parent = Viewer.Grid.transform;
            icon.localPosition = Vector3.zero;
            icon.localScale = Vector3.one;
            
            C_CommonIcon newer = new C_CommonIcon ();
            newer.Build(icon.gameObject, transform);
            newer.Modeler.setRewardInfo(data);
        }

        Viewer.Grid.Reposition ();
    }
    
	public void setButtonState (string status)
	{
		// Any other status leaves the button active and untouched.
		if (status == "false")
		{
			Viewer.RecieveBtn.transform.GetComponent<UISprite> ().color = Color.blue;
			Viewer.RecieveBtnText.color = Color.gray;
			Viewer.RecieveBtnText.effectColor = Color.black;
			Viewer.RecieveBtn.gameObject.GetComponent<BoxCollider> ().enabled = false;
			
			// Rows whose day has been reached read as claimed. Later days stay disabled but keep
			// their original text.
			if (int.Parse (_day) <= _currentDay)
			{
				Viewer.RecieveBtnText.text = "已领取";
			}
		}		
	}
	
	private void recieve_on_click ()
	{
		SimpleJSON.JSONNode send = new SimpleJSON.JSONClass ();
		send ["code"] = "38-14";
		send ["data"] ["type"] = "2";
		// The server receives the day string here, not the row's list position.
		send ["data"] ["index"] = _day;
		_root.NetProxyInc.send_to_socket_php (send, true);
		
		_root.MVCManagerInc.send ("C_TotalLoginReward","setCurrenrRewardIndex",_currentIndex);
	}
}
