/*
 * One applicant row in the guild audit list. initData stores the root, fills the labels from
 * data["userinfo"] and keeps the user id. The agree and reject buttons pass "agree" or "reject"
 * with that id to the M_GuildMember model that MVCManagerInc returns for "C_GuildMember". initData
 * must run before any click, because _root is only set there.
 */
using UnityEngine;
using SimpleJSON;

public class GuildAuditItem : MonoBehaviour 
{
	
	public MVCEventTrigger AgreenBtn;
	public MVCEventTrigger RejectBtn;
	public UISprite RoleIcon;
	public UISprite RoleIconBg;
	public UILabel Name;
	public UILabel Level;
	public UILabel Fight;
	public UILabel ArenaRank;
	
	private MainCore _root;
	private int userid;
	void Awake()
	{
		AgreenBtn.onClick.Add(new  EventDelegate(this, "on_agreen_click", new  EventData(this)));
		RejectBtn.onClick.Add(new  EventDelegate(this, "on_reject_click", new  EventData(this)));
	}
	private void on_agreen_click()
	{
		(_root.MVCManagerInc.get_model("C_GuildMember") as M_GuildMember).OnAuditClick("agree",userid);
	}
	private void on_reject_click()
	{
		(_root.MVCManagerInc.get_model("C_GuildMember") as M_GuildMember).OnAuditClick("reject", userid);
	}
	public void initData(JSONNode data, MainCore root)
	{
		_root=root;
		JSONNode userInfo=data["userinfo"];
		RoleIcon.spriteName=HeroUtil.getUserIconSpriteName(userInfo["gender"].AsInt);
		Name.text=userInfo["nickname"];
		Level.text=userInfo["level"];
		Fight.text=userInfo["strength"];
		
		// The arena rank label is fixed text and is not read from the data.
		ArenaRank.text="10";
		userid=userInfo["user_id"].AsInt;
	}
}
