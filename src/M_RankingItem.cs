/*
 * Fills one ranking row. setInfo styles the row background by its index, then dispatches on the
 * board type: 3 guild, 4 copy, 5 contest, 6 tower. Types 4 to 6 keep the entry's userinfo, enrich
 * it with a head sprite and star count, and show the index plus one as the rank. Clicking the icon
 * opens the player's own info panel when that userinfo belongs to the logged-in user, and
 * otherwise opens C_IconInfo with it.
 */
using UnityEngine;
using AppDll3;
using SimpleJSON;

public class M_RankingItem : ModelBase
{
	public V_RankingItem Viewer;
	public C_RankingItem Controler;

	JSONNode userinfo = null;

	public void init()
	{

		// Registers the click only when the viewer has an IconClick trigger.
		if(Viewer.IconClick != null)
		{
			Viewer.IconClick.onClick.Add (new EventDelegate(this, "on_IconClick", new EventData(this, null)));
		}
	}

	public void on_IconClick(EventData e)
	{
		// Compares user ids as integers against _root.UserInfo.
		if (
			userinfo ["user_id"].AsInt == _root.UserInfo ["user_id"].AsInt) 
		{
			C_UserInfo ctl = new C_UserInfo ();
			_root.MVCManagerInc.add_control ("C_UserInfo", ctl);
		} 
		else 
		{
			C_IconInfo ctl = new C_IconInfo ();
			_root.MVCManagerInc.add_control ("C_IconInfo", ctl);
			ctl.Modeler.setInfo(userinfo);
		}
	}




	public void setInfo(JSONNode info,int mType ,int mIndex)
	{
		// Index 0, 1 and 2 get their own background sprites. Any other index keeps the sprite and
		// is tinted blue.
		switch (mIndex) {
		case 0:
			Viewer.Bg.spriteName = "ban_024";
			break;
		case 1:
			Viewer.Bg.spriteName = "ban_023";
			break;
		case 2:
			Viewer.Bg.spriteName = "ban_022";
			break;
		default:
			Viewer.Bg.color = Color.blue;
			break;
		}

		// Types 1, 2, 7, 8 and any unlisted value show only the background.
		switch(mType)
		{
		case 1:
			break;
		case 2:
			
			break;
		case 3:
			setGuildInfo(info);
			break;
		case 4:
			setCopyInfo(info,mIndex);
			break;
		case 5:
			setContestInfo(info,mIndex);
			break;
		case 6:
			setTowerInfo(info,mIndex);
			break;


		case 7:
			
			break;
		case 8:
			break;
		}
		
	}

	private void setGuildInfo(JSONNode info)
	{
		
		// Guild rows show the server's ranking field instead of an index-based rank.
		Viewer.Ranking.text = info ["ranking"]; //排名

		Viewer.MidLabel1.text = info ["level"];//等级
		Viewer.MidLabel2.text = info ["name"]; //名字
		Viewer.MidLabel3.text = info["userinfo"]["nickname"];//会长

		Viewer.RightLabel1.text = info ["strength"];
	}

	private void setCopyInfo(JSONNode info ,int mIndex)
	{
		// Kept for on_IconClick.
		userinfo = info["userinfo"];
		
		Viewer.Ranking.text = (mIndex + 1).ToString ();

		int gender = info["userinfo"]["gender"].AsInt;
		int hero_id = info ["userinfo"] ["hero_id"].AsInt;
		// Writes headpic and stars into the caller's userinfo node, then reads them back. The star
		// count comes from the hero lookup, not from the server.
		JSONNode userBaseInfo = HeroUtil.getRoleUserInfoByHeroId (hero_id);
		info ["userinfo"] ["headpic"] = HeroUtil.getUserIconSpriteName (gender);
		info ["userinfo"] ["stars"] = userBaseInfo ["stars"];
		
		Viewer.Icon.spriteName = info ["userinfo"] ["headpic"];
		
		int starCnt = info ["userinfo"] ["stars"].AsInt;
		
		Viewer.IconBg.color	= HeroUtil.bgColor(starCnt);
		
		Viewer.MidLabel1.text = info ["userinfo"] ["level"];
		Viewer.MidLabel2.text = HeroUtil.getUserNameColor (gender) + info ["userinfo"] ["nickname"];

		Viewer.MidLabel3.text = info ["userinfo"] ["strength"];

		// This shows the entry's top-level stars field, not the userinfo stars used for the icon
		// frame.
		Viewer.RightLabel1.text = info ["stars"];
		string sql = "SELECT name FROM sg_copy WHERE id = " + info["copy_id"].AsInt;
		//发送sql，返回SQLiteQuery查询结果
		SQLiteQuery q = new SQLiteQuery(_root.ConnDBInc.DB,sql);
		// Only the first row is read. With no match, RightLabel2 keeps its previous text. The
		// query is released in both cases.
		if (q.Step ()) {
			//可以以列名称索引“key”返回第1行的内容，这里是副本名称
			Viewer.RightLabel2.text = q.GetString ("name");
		}
		q.Release ();		
	}
	
	private void setTowerInfo(JSONNode info,int mIndex)
	{
		userinfo = info["userinfo"];
		
		Viewer.Ranking.text = (mIndex + 1).ToString ();

		int gender = info["userinfo"]["gender"].AsInt;
		int hero_id = info ["userinfo"] ["hero_id"].AsInt;
		JSONNode userBaseInfo = HeroUtil.getRoleUserInfoByHeroId (hero_id);
		info ["userinfo"] ["headpic"] = HeroUtil.getUserIconSpriteName (gender);
		info ["userinfo"] ["stars"] = userBaseInfo ["stars"];
		
		Viewer.Icon.spriteName = info ["userinfo"] ["headpic"];
		
		int starCnt = info ["userinfo"] ["stars"].AsInt;
		
		Viewer.IconBg.color	= HeroUtil.bgColor(starCnt);
		
		Viewer.MidLabel1.text = info ["userinfo"] ["level"];
		Viewer.MidLabel2.text = HeroUtil.getUserNameColor (gender) + info ["userinfo"] ["nickname"];


		// Appends the floor suffix, e.g. max_tower_id 12 shows "12层".
		Viewer.RightLabel1.text = info ["max_tower_id"] + "层";
	}


	private void setContestInfo(JSONNode info,int mIndex)
	{
		userinfo = info["userinfo"];
		
		Viewer.Ranking.text = (mIndex + 1).ToString();

		int gender = info["userinfo"]["gender"].AsInt;
		int hero_id = info ["userinfo"] ["hero_id"].AsInt;
		JSONNode userBaseInfo = HeroUtil.getRoleUserInfoByHeroId (hero_id);
		info ["userinfo"] ["headpic"] = HeroUtil.getUserIconSpriteName (gender);
		info ["userinfo"] ["stars"] = userBaseInfo ["stars"];
		
		Viewer.Icon.spriteName = info ["userinfo"] ["headpic"];
		
		int starCnt = info ["userinfo"] ["stars"].AsInt;
		
		Viewer.IconBg.color	= HeroUtil.bgColor(starCnt);
		
		Viewer.MidLabel1.text = info ["userinfo"] ["level"];
		Viewer.MidLabel2.text = HeroUtil.getUserNameColor (gender) + info ["userinfo"] ["nickname"];
		
		
		// Contest rows show the entry's score in the right column.
		Viewer.RightLabel1.text = info ["score"];
	}
}
