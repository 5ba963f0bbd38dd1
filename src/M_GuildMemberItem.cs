using UnityEngine;
using SimpleJSON;

/// <summary>
/// Draws one row of the member list. setInfo keeps the row's JSON and fills the labels. Clicking
/// the row hands that same JSON to the member screen's model to open the action popup.
/// </summary>
public class M_GuildMemberItem : ModelBase
{
	public V_GuildMemberItem Viewer;
	public C_GuildMemberItem Controler;
	private JSONNode member;

	public void init()
	{
		Viewer.Btn.onClick.Add(new EventDelegate(this, "on_Btn_click", new EventData(this, null)));
	}

	/// <summary>
	/// A teammemberlist row: user_id, rank, worth, userinfo{nickname, level, gender, strength}.
	/// </summary>
	public void setInfo(JSONNode info)
	{
		member = info;
		JSONNode userinfo = info["userinfo"];
		Viewer.Icon.spriteName = HeroUtil.getUserIconSpriteName(userinfo["gender"].AsInt);
		Viewer.Name.text = userinfo["nickname"];
		Viewer.Level.text = userinfo["level"];
		Viewer.Fight.text = userinfo["strength"];
		// The rank indexes rankNames directly, so it must be 0 to 2.
		Viewer.Post.text = M_GuildMain.rankNames[info["rank"].AsInt];
		Viewer.Contribute.text = info["worth"];
	}

	/// <summary>
	/// The row looks the parent model up under "C_GuildMember", so it only works while that screen
	/// is loaded.
	/// </summary>
	private void on_Btn_click()
	{
		(_root.MVCManagerInc.get_model("C_GuildMember") as M_GuildMember).showJunwu(member);
	}

	public void Destroy()
	{
	}
}
