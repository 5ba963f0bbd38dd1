using UnityEngine;

/// <summary>
/// Popup listing what was just gained; confirm closes it.
/// </summary>
public class M_OnlineRewardPopup : ModelBase
{
	public V_OnlineRewardPopup Viewer;
	public C_OnlineRewardPopup Controler;

	public void init()
	{
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_confirm_click", new EventData(this, null)));
	}

	public void on_confirm_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_OnlineRewardPopup");
	}

	/// <summary>
	/// Opened by a limited-exchange row (_from 2) with the exchanged target, "type|id|count"
	/// entries joined by commas.
	/// </summary>
	public void LimitExchangeCome(string rewards, int _from)
	{
		if(_from == 2)
		{
			Viewer.Title.text = "兑换成功";
		}
		string[] data = rewards.Split(',');
		for(int i=0;i<data.Length;i++)
		{
			Transform rewardObj = Instantiate(Viewer.RewardItem) as Transform;
			rewardObj.name = "icon" + i;
			rewardObj.parent = Viewer.Grid.transform;
			rewardObj.localPosition = Vector3.zero;
			rewardObj.localScale = Vector3.one;
			C_CommonIcon rewardIcon = new C_CommonIcon();
			rewardIcon.Build(rewardObj.gameObject, transform);
			rewardIcon.Modeler.setRewardInfo(data[i]);
		}
		Viewer.Grid.Reposition();
	}
}
