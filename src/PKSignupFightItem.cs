/*
 * Shows one fight entry in the sign-up report list. init attaches the click handler once and
 * stores the fight's data. setInfo records both players, works out the winner and writes a colored
 * result line. Clicking builds a 34-7 message with the stored players and winner. It then asks the
 * PKSignup screen's model whether the report list is on page 0, and hands both nodes to that
 * model.
 */
using SimpleJSON;
using UnityEngine;

public class PKSignupFightItem : MonoBehaviour {

	
	public UILabel FightDes;

	public MVCEventTrigger SeeFightDetail;

	/// <summary>
	/// These fields are copied from the last node given to setInfo and are read back when the
	/// detail button is clicked.
	/// </summary>
	private int attackerId;
	private int defenderId;
	private string fightType;
	private int championId;
	private int winner;
	/// <summary>
	/// mark stays above 0 after the first init, so reusing this item does not add a second click
	/// listener.
	/// </summary>
	private int mark;
	private JSONNode attackerInfo;
	private JSONNode defenderInfo;



	public void init(JSONNode _info)
	{
		if (mark == 0) 
			{
				SeeFightDetail.onClick.Add ( new EventDelegate(this, "on_SeeFightDetail_click" ,new EventData(this,null)));
				mark++;
			}
		setInfo (_info);
	}
	
	public void on_SeeFightDetail_click(EventData e)
	{
		JSONNode messageR = new JSONClass();
		messageR["code"]="34-7";
		messageR["reporter_id"] = "0";
		messageR ["attackerinfo"] = attackerInfo;
		messageR ["defenderinfo"] = defenderInfo;
		messageR ["winner"].AsInt = winner;
		messageR ["data"] = new JSONClass ();
		messageR ["data"] ["championship_id"].AsInt = championId;
		messageR ["data"] ["race"] = fightType;
		messageR ["data"] ["attacker_user_id"].AsInt = attackerId;
		messageR ["data"] ["defender_user_id"].AsInt = defenderId;
		
		JSONNode m_rep = new JSONClass ();
		// A report page of 0 maps typevalue to -1, and any other page maps it to -2.
		int currentPage = GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().getCurrentReportPage ();
		if (currentPage == 0) {
			m_rep ["typevalue"].AsInt = -1;
		} else {
			m_rep ["typevalue"].AsInt = -2;
		}
		
		GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().useRoot(m_rep, messageR);
	}

	public void setInfo(JSONNode _node)
	{
		this.championId = _node ["championship_id"].AsInt;
		this.fightType = _node ["race"];
		this.attackerId = _node ["attacker_user_id"].AsInt;
		this.defenderId = _node ["defender_user_id"].AsInt;
		int winnerid = _node ["winner_user_id"].AsInt;
		
		// winner is 0 when the attacker's id equals the winner id, and 1 otherwise. A missing
		// winner id parses as 0, so it counts as an attacker win only if the attacker id is also
		// 0.
		if (this.attackerId == winnerid) {
			this.winner = 0;
		} else {
			this.winner = 1;
		}
		
		this.attackerInfo = _node ["attackerinfo"];
		this.defenderInfo = _node ["defenderinfo"];
		// The label uses NGUI color tags; the wording depends on whether the attacker or the
		// defender won.
		if (winner == 0) { // attacker win
			this.FightDes.text = "[00ffff]"+attackerInfo["nickname"]+"[ff0000]击败了[00ffff]"+defenderInfo["nickname"]+"，获得32强赛资格  ";
		} else {
			this.FightDes.text = "[00ffff]"+defenderInfo["nickname"]+"[ff0000]击败了挑战者[00ffff]"+attackerInfo["nickname"]+"  ";
		}
		
	}

}
