/*
 * Shows one player row in the arena or ranking list and handles its two buttons: fight starts a
 * battle through C_BattleProxy, and line-up asks the server for that player's squad and lets
 * M_Arena answer it. setInfo stores the user id and userinfo that both handlers read.
 */
using UnityEngine;
using SimpleJSON;

public class M_ArenaItem : ModelBase {
	
	public V_ArenaItem Viewer;
	
	public C_ArenaItem Controler;
	
	private int user_id;
	private JSONNode userinfo;
	
	public M_ArenaItem () : base(){
		
	}
	
	public void init () {
		Viewer.FightBtn.onClick.Add(new EventDelegate(this, "on_FightBtn_click", new EventData(this,null)));
		Viewer.LineUpBtn.onClick.Add(new EventDelegate(this, "on_LineUpBtn_click", new EventData(this,null)));
	}
	
	public void on_FightBtn_click(EventData e){
		C_BattleProxy C_temp = new C_BattleProxy();
		_root.MVCManagerInc.add_control("C_BattleProxy", C_temp);
		
		// The proxy is registered by name before send, since send addresses it as C_BattleProxy;
		// the opponent's strength goes in as power.
		JSONNode bin = new JSONClass();
		bin["code"] = "28-5";
		bin["round"].AsInt = 1;
		bin["user_id"].AsInt = user_id;
		bin["nickname"] = userinfo["nickname"];
		bin["power"] = userinfo["strength"];
		_root.MVCManagerInc.send("C_BattleProxy", "get_data", bin);
	}
	
	public void on_LineUpBtn_click(EventData e){
		(_root.MVCManagerInc.get_model("C_Arena") as M_Arena).viewOtherSquadListen = true;
		
		// M_Arena's flag is raised before sending, so its Php_18_20 handler accepts this reply and
		// opens the squad view.
		JSONNode _info = new JSONClass();
		_info["code"] = "18-20";
		_info["data"] = new JSONClass();
		_info["data"]["user_id"] = user_id.ToString();
		_root.NetProxyInc.send_to_socket_php(_info, true);
	}
	
	public void setInfo(JSONNode info, int rank, int mType){
		
		user_id = info["user_id"].AsInt;
		userinfo = info["userinfo"];
		Viewer.Ranking.text = info["tranking"];
		Viewer.Coin.text = info["coin"];
		Viewer.Level.text = info["userinfo"]["level"];
		Viewer.Name.text = info["userinfo"]["nickname"];
		Viewer.Prestige.text = "声望*" + info["prestige"];
		// mType 1 (arena list): no line-up button, and the player's own row, whose tranking equals
		// rank, is tinted green with no fight button; any other mType drops the fight button and
		// colors by rank.
		if(mType == 1){
			Viewer.LineUpBtn.gameObject.SetActive(false);
			if(rank == info["tranking"].AsInt){
				Viewer.Bg.color = new Color(162/255f, 1, 162/255f);
				Viewer.FightBtn.gameObject.SetActive(false);
			}
		}else{
			Viewer.FightBtn.gameObject.SetActive(false);
			int mRank = info["tranking"].AsInt;
			setBgColor(mRank);
		}
		
		setIconInfo(info["herolist"] as JSONArray);
	}
	
	/// <summary>
	/// Ranks 1, 2 and 3 get red, pink and blue tints; every other rank is white.
	/// </summary>
	private void setBgColor(int rank){
		switch (rank) {
			case 1:
				Viewer.Bg.color = new Color(1, 90/255f, 90/255f);
				break;
			case 2:
				Viewer.Bg.color = new Color(1, 139/255f, 242/255f);
				break;
			case 3:
				Viewer.Bg.color = new Color(99/255f, 229/255f, 1);
				break;
			default:
				Viewer.Bg.color = new Color(1, 1, 1);
				break;
		}
	}
	
	/// <summary>
	/// Shows up to four hero icons, loaded by id, with star-colored backgrounds; unused slots are
	/// hidden, so two heroes leave slots 2 and 3 off.
	/// </summary>
	private void setIconInfo(JSONArray iconlist){
		int len = iconlist.Count;
		len = Mathf.Min(len,4);
		string id;
		Hero tempHero;
		int i = 0;
		for (; i < len; i++)
		{
			id = iconlist[i];
			tempHero = _root.heroService.LoadSampleById(id);
			Viewer.Icons[i].spriteName = tempHero.getHeroIcon();
			Viewer.IconBgs[i].color = HeroUtil.bgColor(tempHero.getStars());
		}
		for (; i < 4; i++)
		{
			Viewer.IconBgs[i].gameObject.SetActive(false);
		}
	}
}
