/*
 * Shows one day's knockout bracket, split into four groups of eight players, for the PK event.
 * init wires the buttons, subscribes to the Php_34_1 and Socket_34_4 events and asks for the
 * bracket with code 34-1. Php_34_1 stores the response in pkInfo and fills the four group arrays.
 * It runs a per-second countdown for the current stage and then redraws the selected group through
 * setPage. Drawing cascades from player32Init through player16Init, player8Init and player4Init,
 * going as far as pkStatus says results exist. The match buttons build a 34-7 replay request and
 * send it to C_BattleProxy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class M_PKDetail: ModelBase
{
	public V_PKDetail Viewer;
	public C_PKDetail Controler;

	/// <summary>
	/// Each holds the eight final32userlist entries of one group, in bracket order; filled by
	/// Php_34_1.
	/// </summary>
	private SimpleJSON.JSONArray classA;
	private SimpleJSON.JSONArray classB;
	private SimpleJSON.JSONArray classC;
	private SimpleJSON.JSONArray classD;
	private SimpleJSON.JSONNode pkInfo;
	/// <summary>
	/// Selected group, 0 to 3; chooses which class array is drawn and offsets every index into the
	/// final32user, final16user, final08user and final04user id lists.
	/// </summary>
	private int curClassIndex;

	private int attackerId;
	private int defenderId;
	private string fightType;
	private int championId;
	/// <summary>
	/// 0 when the attacker won the chosen match, 1 when the defender won.
	/// </summary>
	private int winner;

	private string pkStatus;
	private int remainsTime;
	/// <summary>
	/// Selects the screen ReturnBtn goes back to: 1 (default) opens Activity, 0 opens PKOver, any
	/// other value does nothing.
	/// </summary>
	private int mark = 1;

	public M_PKDetail(){}

	public void init()
	{
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
		Viewer.PKExplainBtn.onClick.Add(new EventDelegate(this, "on_PKExplainBtn_click", new EventData(this, null)));
		Viewer.PKSilverPoolBtn.onClick.Add(new EventDelegate(this, "on_PKSilverPoolBtn_click", new EventData(this, null)));
		Viewer.PKRewardsBtn.onClick.Add(new EventDelegate(this, "on_PKRewardsBtn_click", new EventData(this, null)));
		Viewer.PKReportBtn.onClick.Add(new EventDelegate(this, "on_PKReportBtn_click", new EventData(this, null)));
		// Button index is passed as the event name and parsed back by the handlers: 0-3 for the
		// team tabs, 0-6 for the match buttons.
		for(int i = 0; i < 4; i++)
		{
			Viewer.TeamsBtn[i].onClick.Add(new EventDelegate(this, "on_TeamsBtn_click", new EventData(this, i.ToString())));
		}
		for(int i = 0; i < 7; i++)
		{
			Viewer.SeeFightDetails[i].onClick.Add(new EventDelegate(this, "on_SeeFightDetails_click", new EventData(this, i.ToString())));
		}
		classA = new SimpleJSON.JSONArray();
		classB = new SimpleJSON.JSONArray();
		classC = new SimpleJSON.JSONArray();
		classD = new SimpleJSON.JSONArray();
		// These listeners stay registered until Destroy removes them.
		EventCenter.instance().asyn_add(this, "Php_34_1");
		EventCenter.instance().asyn_add(this, "Socket_34_4");
		RequestPKInfo();
	}

	public void on_ReturnBtn_click( EventData e )
	{
		if(mark == 1)
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
		}else if(mark == 0){
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
		}
		
	}

	public void on_PKExplainBtn_click( EventData e)
	{
		C_PKDescription module = new C_PKDescription();
		_root.MVCManagerInc.add_control("C_PKDescription", module);
	}

	public void on_PKSilverPoolBtn_click(EventData e)
	{
		C_PKSilverPool module = new C_PKSilverPool();
		_root.MVCManagerInc.add_control("C_PKSilverPool", module);
	}

	public void on_PKRewardsBtn_click(EventData e)
	{
		C_PKRewards module = new C_PKRewards();
		_root.MVCManagerInc.add_control("C_PKRewards", module);
	}

	public void on_PKReportBtn_click(EventData e)
	{
		C_PKReoprt module = new C_PKReoprt();
		_root.MVCManagerInc.add_control("C_PKReoprt", module);
		// Hands the opened report view the current group and a type value of 3.
		GameObject.Find("PKReoprt").GetComponent<M_PKReoprt>().setPage(curClassIndex);
		GameObject.Find("PKReoprt").GetComponent<M_PKReoprt>().setTypeValue(3);
	}

	public void on_TeamsBtn_click(EventData e)
	{
		setPage(int.Parse(e.Name));
	}

	public void setPage(int _page)
	{
		setTeamSeleted(_page.ToString());
		// Only 0-3 change curClassIndex and redraw; setTeamSeleted has already been called with
		// the value.
		switch(_page)
		{
			case 0:
				curClassIndex = 0;
				player32Init(classA);
				break;
			case 1:
				curClassIndex = 1;
				player32Init(classB);
				break;
			case 2:
				curClassIndex = 2;
				player32Init(classC);
				break;
			case 3:
				curClassIndex = 3;
				player32Init(classD);
				break;
		}
	}

	public void on_SeeFightDetails_click(EventData e)
	{
		SimpleJSON.JSONNode _userList32 = pkInfo["final32user"];
		SimpleJSON.JSONNode _userList16 = pkInfo["final16user"];
		SimpleJSON.JSONNode _userList08 = pkInfo["final08user"];
		SimpleJSON.JSONNode _userList04 = pkInfo["final04user"];
		int _index = int.Parse(e.Name);
		// Buttons 0-3 are the four first-round pairs, 4-5 the two second-round pairs and 6 the
		// group final. Example: group 2, button 1 reads final32user[18] against final32user[19],
		// and the attacker wins if final16user[9] holds the attacker's id.
		if(_index >= 0 && _index <= 3){
			attackerId = _userList32[curClassIndex*8+_index*2].AsInt;
			defenderId = _userList32[curClassIndex*8+_index*2+1].AsInt;
			fightType = "final16";
			if(attackerId == _userList16[curClassIndex*4+_index].AsInt){
				winner = 0;
			}else{
				winner = 1;
			}
		}else if(_index == 4 || _index == 5){
			// Button 5 in group 1 reads final16user[6] and [7] and checks the winner against
			// final08user[3].
			attackerId = _userList16[curClassIndex*4+(_index-4)*2].AsInt;
			defenderId = _userList16[curClassIndex*4+(_index-4)*2+1].AsInt;
			fightType = "final08";
			if(attackerId == _userList08[curClassIndex*2+_index-4].AsInt){
				winner = 0;
			}else{
				winner = 1;
			}
		}else if(_index == 6){
			// Here _index is 6, so this reads final08user[curClassIndex*2] against
			// [curClassIndex*2+1] and takes the winner from final04user[curClassIndex].
			attackerId = _userList08[curClassIndex*2+_index-6].AsInt;
			defenderId = _userList08[curClassIndex*2+_index-5].AsInt;
			fightType = "final04";
			if(attackerId == _userList04[curClassIndex].AsInt){
				winner = 0;
			}else{
				winner = 1;
			}
		}
		SimpleJSON.JSONNode _jsonData = new SimpleJSON.JSONClass();
		_jsonData["code"] = "34-7";
		_jsonData["reporter_id"] = "0";
		// Player details come from final32userlist, because the round lists hold only user ids.
		_jsonData["attackerinfo"] = getPlayerInfoById(attackerId)["userinfo"];
		_jsonData["defenderinfo"] = getPlayerInfoById(defenderId)["userinfo"];
		_jsonData["winner"].AsInt = winner;
		_jsonData["currentpage"].AsInt = curClassIndex;
		_jsonData["data"] = new SimpleJSON.JSONClass();
		_jsonData["data"]["championship_id"].AsInt = championId;
		_jsonData["data"]["race"] = fightType;
		_jsonData["data"]["attacker_user_id"].AsInt = attackerId;
		_jsonData["data"]["defender_user_id"].AsInt = defenderId;

		// setClickType is sent before get_data, so the battle proxy sees click type 1 when the
		// replay request arrives.
		SimpleJSON.JSONNode _type = new SimpleJSON.JSONClass();
		_type["typevalue"].AsInt = 1;
		_root.MVCManagerInc.send("C_BattleProxy", "setClickType",_type);
		_root.MVCManagerInc.send("C_BattleProxy", "get_data",_jsonData);
	}

	public void RequestPKInfo()
	{
		// The 34-1 reply comes back through the Php_34_1 event registered in init.
		SimpleJSON.JSONNode node = new SimpleJSON.JSONClass();
		node["code"] = "34-1";
		node["data"] = "";
		_root.NetProxyInc.send_to_socket_php(node, true);
	}

	public void Socket_34_4(EventData e)
	{
		// A 34-4 socket push replaces this screen with PKPrepare.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKPrepare"]);
	}

	public void Php_34_1( EventData e )
	{
		// Stops a running countdown so the fresh remainseconds value restarts it instead of
		// running alongside the old one.
		CancelInvoke();
		pkInfo = (e.Data as SimpleJSON.JSONNode)["content"]["championshipinfo"];

		SimpleJSON.JSONNode _playerList32 = pkInfo["final32userlist"];
		championId = pkInfo["id"].AsInt;
		// Splits the 32 entries into four groups of eight: index 13, for example, becomes
		// classB[5].
		for(int i = 0; i< 32; i++)
		{
			if(i >= 0 && i < 8)
			{
				classA[i] = _playerList32[i];
			}else if(i >= 8 && i < 16){
				classB[i-8] = _playerList32[i];
			}else if(i >= 16 && i < 24){
				classC[i-16] = _playerList32[i];
			}else if(i >= 24 && i < 32){
				classD[i-24] = _playerList32[i];
			}
		}
		remainsTime = pkInfo["remainseconds"].AsInt;
		pkStatus = pkInfo["status"];
		// Each stage from final16 to final04 shows its label and counts down while time remains.
		// At zero or below it goes straight to bringReslut. final16 shows CompeteContinue only
		// when it starts the timer.
		if(pkStatus == "final16")
		{
			Viewer.CompeteNow.text = "16强晋级赛";
			if(remainsTime > 0){
				if(!IsInvoking("timerCount"))
				{
					InvokeRepeating("timerCount", 0, 1);
					Viewer.CompeteContinue.active = true;
				}
			}else{
				StartCoroutine(bringReslut());
			}
		}else if(pkStatus == "final08"){
			Viewer.CompeteNow.text = "8强晋级赛";
			if(remainsTime > 0){
				if(!IsInvoking("timerCount"))
				{
					InvokeRepeating("timerCount", 0, 1);
				}
			}else{
				StartCoroutine(bringReslut());
			}
			Viewer.CompeteContinue.active = true;
		}else if(pkStatus == "final04"){
			Viewer.CompeteNow.text = "4强晋级赛";
			if(remainsTime > 0){
				if(!IsInvoking("timerCount"))
				{
					InvokeRepeating("timerCount", 0, 1);
				}
			}else{
				StartCoroutine(bringReslut());
			}
			Viewer.CompeteContinue.active = true;
		}else if(pkStatus == "final02" || pkStatus == "final01"){
			Viewer.CompeteNow.active = false;
			Viewer.CompeteContinue.active = false;
			(Viewer.CompeteOver.transform.GetComponent("UILabel") as UILabel).text = "4强结果已产生";
			Viewer.CompeteOver.active = true;
		}else if(pkStatus == "end")
		{
			Viewer.CompeteNow.active = false;
			Viewer.CompeteContinue.active = false;
			(Viewer.CompeteOver.transform.GetComponent("UILabel") as UILabel).text = "今日擂台争霸已结束";
			Viewer.CompeteOver.active = true;
		}
		// Redraws whichever group is selected, so a group set earlier through setCurrentPage is
		// drawn once data arrives.
		setPage(curClassIndex);
	}

	public void Php_34_5(EventData e)
	{

	}

	/// <summary>
	/// Shows a calculating message for two seconds and then asks for the bracket and both report
	/// lists again. If the finished stage was final04, it opens PKOver first.
	/// </summary>
	IEnumerator bringReslut()
	{
		Viewer.CompeteContinue.active = false;
		(Viewer.CompeteOver.transform.GetComponent("UILabel") as UILabel).text = "比赛结果计算中...";
		Viewer.CompeteOver.active = true;
		yield return new WaitForSeconds(2);
		Viewer.CompeteOver.active = false;

		if(pkStatus == "final04")
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
		}
		RequestPKInfo();
		allReportRequest();
		ownReportRequest();
	}

	//请求全部战报
	public void allReportRequest()
	{
		SimpleJSON.JSONNode _jsonData = new SimpleJSON.JSONClass();
		_jsonData["code"] = "34-5";
		_jsonData["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_jsonData, true);
	}
	//请求自己战报
 	public void ownReportRequest()
	{
		SimpleJSON.JSONNode _jsonData = new SimpleJSON.JSONClass();
		_jsonData["code"] = "34-6";
		_jsonData["data"] = "";
		_root.NetProxyInc.send_to_socket_php(_jsonData, true);
	}

	/// <summary>
	/// Runs once a second through InvokeRepeating. It shows remainsTime and then decrements it, so
	/// the result step starts on the tick after 0 is shown. CancelInvoke stops every Invoke on this
	/// component.
	/// </summary>
	void timerCount()
	{
		if(remainsTime < 0)
		{
			CancelInvoke();
			StartCoroutine(bringReslut());
		}else if(remainsTime >= 0){
			Viewer.LeftTime.text = StringUtil.getFormatTime(remainsTime);
			remainsTime--;
		}
	}

	/// <summary>
	/// Gives all four tabs the "bk1_h" sprite and then the chosen one "bk1_n"; _index must parse to
	/// 0-3.
	/// </summary>
	public void setTeamSeleted(string _index)
	{
		for(int i = 0; i < 4; i++)
		{
			(Viewer.TeamsBtn[i].gameObject.GetComponent("UISprite") as UISprite).spriteName = "bk1_h";
		}	
		(Viewer.TeamsBtn[int.Parse(_index)].gameObject.GetComponent("UISprite") as UISprite).spriteName = "bk1_n";
	}

	/// <summary>
	/// Fills slots 0-7 with names and heads, where gender 1 picks the male head. It then draws
	/// later rounds only for statuses whose results exist.
	/// </summary>
	public void player32Init(SimpleJSON.JSONArray _class)
	{//最初始的32名选手信息
		for(int i = 0; i < 8; i++)
		{
			Viewer.PlayersName[i].text = _class[i]["userinfo"]["nickname"];
			if(_class[i]["userinfo"]["gender"].AsInt == 1)
			{
				Viewer.PlayersHead[i].spriteName = "head_nanzhu";
			}else{
				Viewer.PlayersHead[i].spriteName = "head_nvzhu";
			}
		}
		if(pkStatus == "final08" || pkStatus == "final04" || pkStatus == "final02" || pkStatus == "final01" || pkStatus == "end")
		{
			player16Init();
		}
	}
	/// <summary>
	/// Slots 2i and 2i+1 form one first-round pair. If the even slot's id appears as
	/// final16user[group*4+i], that side gets the win mark and a white head, and the loser's head
	/// is tinted blue. Each decided pair also gets its match button (0-3) shown as "radio_s" and
	/// made clickable.
	/// </summary>
	public void player16Init()
	{//16强选手出来后，执行该步骤
		SimpleJSON.JSONNode _players32  = pkInfo["final32user"];
		SimpleJSON.JSONNode _players16  = pkInfo["final16user"];
		int _classIndex = curClassIndex;
		for(int i = 0; i < 4; i++)
		{
			if(_players32[_classIndex*8+2*i].AsInt == _players16[_classIndex*4+i].AsInt){
				Viewer.PlayersHead[2*i+1].color = new Color(0,0,1,1);
				Viewer.PlayersHead[2*i].color = Color.white;
				Viewer.PlayersLose[2*i].active = false;
				Viewer.PlayersWin[2*i+1].active = false;
				Viewer.PlayersWin[2*i].active = true;
				Viewer.PlayersLose[2*i+1].active = true;
			}else{
				Viewer.PlayersHead[2*i].color = new Color(0,0,1,1);
				Viewer.PlayersHead[2*i+1].color = Color.white;
				Viewer.PlayersLose[2*i+1].active = false;
				Viewer.PlayersWin[2*i].active = false;
				Viewer.PlayersWin[2*i+1].active = true;
				Viewer.PlayersLose[2*i].active = true;
			}
			(Viewer.SeeFightDetails[i].gameObject.GetComponent("UISprite") as UISprite).spriteName = "radio_s";
			(Viewer.SeeFightDetails[i].gameObject.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		}
		if(pkStatus == "final04" || pkStatus == "final02" || pkStatus == "final01" || pkStatus == "end")
		{
			player8Init();
		}
	}

	/// <summary>
	/// Slots 8 and 9 show the group's two second-round players, taken from final08user[group*2] and
	/// [group*2+1]. Match buttons 4 and 5 are enabled.
	/// </summary>
	public void player8Init()
	{//8强选手出来后，执行该步骤
		SimpleJSON.JSONNode _players08  = pkInfo["final08user"];
		for(int i = 0; i < 2; i++)
		{
			int _id = _players08[curClassIndex*2+i].AsInt;
			SimpleJSON.JSONNode _playerInfo = getPlayerInfoById(_id);
			if(_playerInfo["userinfo"]["gender"].AsInt == 1)
			{
				Viewer.PlayersHead[8+i].spriteName = "head_nanzhu";
			}else{
				Viewer.PlayersHead[8+i].spriteName = "head_nvzhu";
			}
			Viewer.PlayersName[8+i].text = _playerInfo["userinfo"]["nickname"];
			Viewer.PlayersHead[8+i].transform.active = true;
			(Viewer.SeeFightDetails[4+i].gameObject.GetComponent("UISprite") as UISprite).spriteName = "radio_s";
			(Viewer.SeeFightDetails[4+i].gameObject.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		}
		if(pkStatus == "final02" || pkStatus == "final01" || pkStatus == "end")
		{
			player4Init();
		}
	}

	/// <summary>
	/// Marks the winner between slots 8 and 9 using final04user[group], then shows that player in
	/// slot 10 and enables match button 6.
	/// </summary>
	public void player4Init()
	{//4强选手出来后，执行该步骤
		SimpleJSON.JSONNode _players08  = pkInfo["final08user"];
		SimpleJSON.JSONNode _players04  = pkInfo["final04user"];
		int _classIndex = curClassIndex;
		if(_players08[_classIndex*2].AsInt == _players04[_classIndex].AsInt){
			Viewer.PlayersHead[9].color = new Color(0,0,1,1);
			Viewer.PlayersHead[8].color = Color.white;
			Viewer.PlayersLose[8].active = false;
			Viewer.PlayersWin[9].active = false;
			Viewer.PlayersWin[8].active = true;
			Viewer.PlayersLose[9].active = true;
		}else{
			Viewer.PlayersHead[8].color = new Color(0,0,1,1);
			Viewer.PlayersHead[9].color = Color.white;
			Viewer.PlayersLose[9].active = false;
			Viewer.PlayersWin[8].active = false;
			Viewer.PlayersWin[9].active = true;
			Viewer.PlayersLose[8].active = true;
		}

		int _id = _players04[_classIndex].AsInt;
		SimpleJSON.JSONNode _playerInfo = getPlayerInfoById(_id);
		if(_playerInfo["userinfo"]["gender"].AsInt == 1)
		{
			Viewer.PlayersHead[10].spriteName = "head_nanzhu";
		}else{
			Viewer.PlayersHead[10].spriteName = "head_nvzhu";
		}
		Viewer.PlayersName[10].text = _playerInfo["userinfo"]["nickname"];
		Viewer.PlayersHead[10].transform.active = true;
		(Viewer.SeeFightDetails[6].gameObject.GetComponent("UISprite") as UISprite).spriteName = "radio_s";
		(Viewer.SeeFightDetails[6].gameObject.GetComponent("BoxCollider") as BoxCollider).enabled = true;
	}

	/// <summary>
	/// Linear search of the 32-player list by user_id; returns null when no entry matches.
	/// </summary>
	private SimpleJSON.JSONNode getPlayerInfoById(int _id)
	{
		SimpleJSON.JSONNode _playerList32 = pkInfo["final32userlist"];
		for(int i = 0; i < 32; i++){
			SimpleJSON.JSONNode tmp = _playerList32[i];
			if(tmp["user_id"].AsInt == _id)
			{
				return tmp ;
			}
		}
		return null;
	}

	public void setMark(int _mark)
	{
		mark = _mark;
	}
	
	/// <summary>
	/// Only stores the group; drawing happens on the next setPage, for example at the end of
	/// Php_34_1.
	/// </summary>
	public void setCurrentPage(int _page)
	{
		curClassIndex = _page;
	}

	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_34_1");
		EventCenter.instance().remove(this, "Socket_34_4");
	}
}
