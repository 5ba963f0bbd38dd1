/*
 * Model for one guild list row: it shows the guild's details and an apply or cancel button, and
 * sends that choice with the row's index through the C_GuildCreate model. refreshBtn flips status
 * between applied and guest once the server answers.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCreateItem : ModelBase
{
	public V_GuildCreateItem Viewer;
	public C_GuildCreateItem Controler;
	private string status;
	private int team_id;
	private int index;
	
	public void init()
	{
		Viewer.Btn.onClick.Add(new EventDelegate(this, "on_Btn_click", new EventData(this, null)));
	}
	
	public void on_Btn_click(EventData e)
	{
		M_GuildCreate model = _root.MVCManagerInc.get_model("C_GuildCreate") as M_GuildCreate;
		//request
		if(status == "applied")
		{
			// Any status other than applied or guest makes the button do nothing.
			model.join_leave_guild(team_id, "cancel", index);
		}
		else if(status == "guest")
		{
			model.join_leave_guild(team_id, "apply", index);
		}
	}

	public void setInfo(SimpleJSON.JSONNode info, int mIndex, int tag)
	{
		index = mIndex;
		status = info["status"];
		team_id = info["id"].AsInt;
		Viewer.Name.text = info["name"];
		Viewer.Level.text = info["level"];
		Viewer.Notice.text = info["intro"];
		Viewer.Ranking.text = info["ranking"];
		Viewer.Members.text = info["members"] + "/" + info["maxmembers"];
		Viewer.Power.text = info["strength"];
		Viewer.LeaderName.text = info["userinfo"]["nickname"];
		Viewer.LeaderLevel.text = info["userinfo"]["level"];
		if(status == "applied")
		{
			Viewer.BtnLabel.text = "取消申请";
		}
		else if(status == "guest")
		{
			Viewer.BtnLabel.text = "申请";
		}
		// Mode 0 from the list screen hides the button entirely.
		if(tag == 0)
		{
			Viewer.Btn.gameObject.SetActive(false);
		}
		else
		{
			Viewer.Btn.gameObject.SetActive(true);
		}
	}

	//刷新按钮文字
	public void refreshBtn()
	{
		// M_GuildCreate calls this after the 36-5 reply, so the label changes only once the server
		// has answered.
		if(status == "applied")
		{
			status = "guest";
			Viewer.BtnLabel.text = "申请";
		}
		else if(status == "guest")
		{
			status = "applied";
			Viewer.BtnLabel.text = "取消申请";
		}
	}
}
