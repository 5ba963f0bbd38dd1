/*
 * Runs the reward popup. setInfo lays out one common icon per resource, item and hero reward, in
 * that order, and fills the stamina labels from the special rewards. Closing by either button
 * removes the window and sends checkNextNode.
 */
using UnityEngine;

using SimpleJSON;
using System.Collections.Generic;

public class M_RewardWindow : ModelBase {

	public V_RewardWindow Viewer;	
	public C_RewardWindow Controler;
	
	public M_RewardWindow()
	{
	}
	
	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));
		// Confirm and close do the same thing.
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this)));		
	}
	
	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_RewardWindow");
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}
	
	/***
	 * 1:资源图标
	 * 2:道具图标
	 * 3:武将图标
	 * @type
	 */
	private void initIcon(int type, string icon, string iconbg, int stars, string name, string count, JSONNode info)
	{
		Transform itemInstantiate = Instantiate(Viewer.RewardMC) as Transform;
		itemInstantiate.name = "icon";
		itemInstantiate.parent = Viewer.Grid.transform;
		itemInstantiate.localPosition = Vector3.zero;
		itemInstantiate.localScale = Vector3.one;
		C_CommonIcon iconC = new C_CommonIcon();
		iconC.Build(itemInstantiate.gameObject,this.transform);
		iconC.Modeler.setUIInfo(type, icon, iconbg, stars, name, count, info);
	}
	
	public void setTitle(string title)
	{
		Viewer.Title.text = title;
	}
	
	public void setInfo(RewardData reward){
		// Resources come first, then items, then heroes, so the grid shows them in that order.
		List<JSONNode> rewardData = reward.getRewardResource();
		rewardData.AddRange(reward.getRewardItems());
		rewardData.AddRange(reward.getRewardHeros());
		int length = rewardData.Count;
		JSONNode data;
		for(int i=0;i<length;i++){
			data = rewardData[i];

			initIcon(data["type"].AsInt, data["icon"], data["iconbg"], data["stars"].AsInt,
				data["name"], data["count"], data["info"]);
		}
		List<JSONNode> specialReward = reward.getSpecialRewardResource();
		for(int i=0;i<specialReward.Count;i++){
			data = specialReward[i];
			if(data["type"].AsInt == 1){
				// For a special reward of type 1, final 120 and last 20 show 100 as the old value
				// and 120 as the new one.
				Viewer.OldTili.text = (data["final"].AsInt - data["last"].AsInt).ToString();
				Viewer.NewTili.text = data["final"].AsInt.ToString();
			}
		}
		// Repositions once, after all icons are added, so the grid lays them out together.
		Viewer.Grid.Reposition();
	}
} // M_RewardWindow
