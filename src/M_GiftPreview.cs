using UnityEngine;

/// <summary>
/// Gift pack contents window: one icon per entry of the pack's sg_item.rewarddata.
/// </summary>
public class M_GiftPreview : ModelBase
{
	public V_GiftPreview Viewer;
	public C_GiftPreview Controler;

	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
	}

	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_GiftPreview");
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}

	/// <summary>
	/// rewarddata is "type|id|count" entries joined by commas.
	/// </summary>
	public void setRewardInfo(string rewarddata)
	{
		string[] data = rewarddata.Split(',');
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
		Viewer.ScrollView.ResetPosition();
	}
}
