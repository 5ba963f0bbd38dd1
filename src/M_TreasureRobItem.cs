/*
 * Fills one opponent row of the rob list and starts a battle against that opponent when its rob
 * button is clicked. setInfo shows the name, the level, a colored chance hint and up to three hero
 * portraits from the local sg_hero table. The piece being robbed is read through parent.parent, so
 * parent must be set before setInfo or a click.
 */
using UnityEngine;
using SimpleJSON;

public class M_TreasureRobItem : ModelBase
{
	public V_TreasureRobItem Viewer;
	public C_TreasureRobItem Controler;
	
	private JSONNode amyInfo;
	public M_TreasureRobList parent;
	
	public M_TreasureRobItem()
	{
		
	}
	
	public void init()
	{
		Viewer.RobBtn.onClick.Add( new   EventDelegate( this, "on_RobBtn_click" , new  EventData(this)) );
	}

	public void setInfo(JSONNode info)
	{
		amyInfo = info;
		Viewer.Name.text = info["nickname"];
		Viewer.Level.text = info["level"];
		
		// NPC opponents grade the hint by the piece's stars: 3 stars gives the higher-chance text,
		// 4 gives low, and any other value gives very low. Player opponents get the high-chance
		// text.
		bool isnpc = info["isnpc"].AsBool;
		if(isnpc)
		{
			int pieceStars = parent.parent.pieceItemInfo["stars"].AsInt;
			if(pieceStars == 3)
			{
				Viewer.Probability.text = _root.getTextColorByStars(4) + "较高概率";
			}
			else if(pieceStars == 4)
			{
				Viewer.Probability.text = _root.getTextColorByStars(3) + "低概率";
			}
			else
			{
				Viewer.Probability.text = _root.getTextColorByStars(3) + "极低概率";
			}
		}
		else
		{
			Viewer.Probability.text = _root.getTextColorByStars(5) + "高概率";
		}
		
		JSONArray herolist = info["hero_ids"] as JSONArray;
		setLineup(herolist);
	}
	
	private void setLineup(JSONArray heroids)
	{
		int len = heroids.Count;
		int i;
		string[] array = new string[len];
		for( i = 0; i<len; i++)
		{
			array[i] = heroids[i].AsInt.ToString();
		}
		
		string str = string.Join(",", array);
		string sql = "SELECT headpic,stars FROM sg_hero WHERE id IN( "+ str + ") ORDER BY gender desc";
		SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		
		i = 0;
		while(query.Step())
		{
			// Only the first three rows fill slots and extra heroes are ignored; with fewer than
			// three, a reused row keeps its old sprites in the unused slots.
			if(i<3)
			{
				int stars = int.Parse(query.GetString("stars"));
				Viewer.Icons[i].spriteName = query.GetString("headpic");
				Viewer.IconBgs[i].color = HeroUtil.bgColor(stars);
			}
			i++;
		}
	}
	
	public void on_RobBtn_click(EventData e)
	{
		C_BattleProxy new_control = new C_BattleProxy();
		_root.MVCManagerInc.add_control("C_BattleProxy" , new_control);
		
		JSONNode _param = new JSONClass();
		_param["code"] = "27-3";
		_param["round"].AsInt = 1;
		_param["item_id"] = parent.parent.pieceItemInfo["id"];
		_param["army_id"] = amyInfo["id"];
		_param["level"] = amyInfo["level"];
		_param["nickname"] = amyInfo["nickname"];
		_param["power"] = string.Empty;
		_param["currentIndex"].AsInt = ((M_Treasure)_root.MVCManagerInc.get_model("C_Treasure")).getCurrentIndex();
		_param["isnpc"].AsInt = amyInfo["isnpc"].AsBool ? 1 : 0;
		
		((M_TreasureRobList)_root.MVCManagerInc.get_model("C_TreasureRobList")).setBattleParam(_param);
		// The same parameters were just stored on the rob list model, so getBattleParam still
		// returns them after this send.
		_root.MVCManagerInc.send("C_BattleProxy" , "get_data" , _param);
		
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}
}
