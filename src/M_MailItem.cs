/*
 * Renders one mail row and handles its two buttons. init must run first, since it builds the day
 * labels and button slots that setInfo reads. setInfo stores the mail's ids, fills title, content
 * and age, then typeMailInfo sets labels, layout and the action codes choosebtn1 and choosebtn2 by
 * mail type, keeping a fight mail's split action in temp. The click handlers dispatch on those
 * codes to send requests, open screens or raise events.
 */
using UnityEngine;
using SimpleJSON;
using System;

public class M_MailItem : ModelBase
{
	public V_MailItem Viewer;
	public C_MailItem Controler;
	
	private string mailType;
	private string tabType;
	/// <summary>
	/// Slots 30 units apart: indexes 0 and 2 form the two-button layout, index 1 centres a single
	/// button.
	/// </summary>
	private Vector3[] btnPos;
	/// <summary>
	/// Age labels indexed by whole days, 0 through 7; older mail gets a number-built label.
	/// </summary>
	private string[] mailDate;
	
	private int user_mail_id;//邮件ID
	private string mail_id;//邮件ID
	private int sender_user_id;//发件人ID
	private string title;//邮件标题

	private string fightAction;//搏战类邮件
	private string mineralAction;//矿石邮件
	public JSONNode rewardInfo;//奖励数据
	
	/// <summary>
	/// A fight action split on '/': segment 0 picks the branch, segment 1 the flying subcase,
	/// segment 2 the reporter id.
	/// </summary>
	private string[] temp;
	/// <summary>
	/// Btn1 code: 1 claims attachments, 2 accepts a friend request; any other value makes
	/// on_Btn1_click fall back to temp[0].
	/// </summary>
	private int choosebtn1;
	/// <summary>
	/// Btn2 code: 1 rejects a friend request, 2 requests a battle report, 3 raises ShowRewardWin.
	/// </summary>
	private int choosebtn2;
	
	/// <summary>
	/// Holds setInfo's status argument; it is sent as IsMinera with battle report requests.
	/// </summary>
	private int IsMineral;
	
	public void init()
	{
		mailDate = new string[] {"今天","一天前","两天前","三天前","四天前","五天前","六天前","七天前"};
		btnPos = new Vector3[] {new Vector3(225,50,0),new Vector3(225,20,0),new Vector3(225,-10,0)};
		Viewer.Btn1.onClick.Add(new EventDelegate(this, "on_Btn1_click", new EventData(this, null)));
		Viewer.Btn2.onClick.Add(new EventDelegate(this, "on_Btn2_click", new EventData(this, null)));
		
		Viewer.LabelBtn.onClick.Add(new EventDelegate(this, "on_LabelBtn_click", new EventData(this, null)));

	}
	public void setInfo(JSONNode info,int status = 0)
	{
		// Both buttons start hidden, so a type that typeMailInfo does not match shows none.
		Viewer.Btn1.gameObject.SetActive(false);
		Viewer.Btn2.gameObject.SetActive(false);
		IsMineral = status;
		tabType = info["type"];
		mailType = info["type"];
		
		user_mail_id = info["id"].AsInt;//邮件ID
		mail_id = info["mail_id"]; //邮件ID
		title = info["title"];//邮件标题
		Viewer.Title.text = title;
		Viewer.Content.text = info["content"];
		sender_user_id = info["sender_user_id"].AsInt;//发件人ID

		float serverTime = _root.UserInfo["servertime"].AsFloat;
		float sendTime = info["sendtime"].AsFloat;
		
		// The age is the whole days elapsed, never below zero; e.g. 90000 s gives day 1, "一天前".
		int day = (int)TimeSpan.FromSeconds(Math.Max(0f, serverTime - sendTime)).TotalDays;
		if (day < mailDate.Length)
		{
			Viewer.DataTime.text = mailDate[day];
		}
		else
		{
			// Past the table the label is built from the number, e.g. 12 days gives "12天前".
			Viewer.DataTime.text = day+"天前";
		}
		
		typeMailInfo(info);
	}
	/**
	 * 每个邮件不同的类型设计
	 * 
	 * */
	private void typeMailInfo(JSONNode info)
	{

		if(mailType == "friend")
		{
			string friendAction = info["action"];
			// An apply mail offers accept on Btn1 (code 2) and reject on Btn2 (code 1) in the
			// two-button layout.
			if(friendAction == "apply")
			{
				Viewer.Btn1Label.text = "同意";
				choosebtn1 = 2;
				
				Viewer.Btn2Label.text = "拒绝";
				choosebtn2 = 1;

				Viewer.Btn1.transform.localPosition = btnPos[0];
				Viewer.Btn2.transform.localPosition = btnPos[2];
				
				Viewer.Btn1.gameObject.SetActive(true);
				Viewer.Btn2.gameObject.SetActive(true);
			}
			else if(friendAction == "agree")
			{
				setOneBtn("已同意",true);
				
			}
			else if(friendAction == "rejecte")
			{
				setOneBtn("已拒绝",true);
			}
		}
		else if(mailType == "reward")
		{
			Viewer.Btn1.gameObject.SetActive(true);
			Viewer.Btn2.gameObject.SetActive(true);
			setRewards(info["rewarddata"]);
			
			// ispull 0 means unclaimed, so Btn1 claims with code 1; otherwise BtnGray.ChangeGrey
			// runs, Btn1's collider is disabled and choosebtn1 is not set here.
			if(info["ispull"].AsInt == 0)
			{
				choosebtn1 = 1;
				Viewer.Btn1Label.text = "领取";
				Viewer.Btn2Label.text = "查看内容";
			}
			else
			{
				Viewer.Btn1Label.text = "已领取";
				Viewer.BtnGray.ChangeGrey();
				(Viewer.Btn1.transform.GetComponent("BoxCollider") as BoxCollider).enabled=false;
				
				Viewer.Btn2Label.text = "查看内容";
			}
			choosebtn2 = 3;
			
			// The whole mail node is kept, not just rewarddata, and travels with ShowRewardWin
			// when Btn2 is clicked.
			rewardInfo = info;
		}
		else if(mailType == "fight")
		{
			Viewer.Content.text = info["content"];
			fightAction = info["action"];
			// For example an action "a/b/57" gives temp {"a","b","57"}; the flying branch reads
			// temp[1] and the report button reads temp[2], so those paths need that many segments.
			temp = fightAction.Split("/"[0]);
			if(temp[0] == "snatch")
			{
				Viewer.Btn2Label.text = "查看战报"; 
				Viewer.Btn1Label.text = "去夺宝";
				
				Viewer.Btn1.transform.localPosition = btnPos[0];
				Viewer.Btn2.transform.localPosition = btnPos[2];
				
				Viewer.Btn1.gameObject.SetActive(true);
				Viewer.Btn2.gameObject.SetActive(true);
			}
			else if(temp[0] == "arena")
			{
				
				// Only a title equal to the defeat text turns red; both arena paths set the same
				// buttons.
				if (title == "竞技场被击败")
				{
					Viewer.Title.color = Color.red;
					Viewer.Btn2Label.text = "查看战报"; 
					Viewer.Btn1Label.text = "去竞技";
					
					Viewer.Btn1.transform.localPosition = btnPos[0];
					Viewer.Btn2.transform.localPosition = btnPos[2];
					
					Viewer.Btn1.gameObject.SetActive(true);
					Viewer.Btn2.gameObject.SetActive(true);
				}
				else
				{
					Viewer.Btn2Label.text = "查看战报"; 
					Viewer.Btn1Label.text = "去竞技";
					
					Viewer.Btn1.transform.localPosition = btnPos[0];
					Viewer.Btn2.transform.localPosition = btnPos[2];
					
					Viewer.Btn1.gameObject.SetActive(true);
					Viewer.Btn2.gameObject.SetActive(true);
				}
			}
			//公会
			else if(temp[0] == "team")
			{
				
				Viewer.Btn2Label.text = "查看战报"; 
				Viewer.Btn1Label.text = "去军团";
				
				Viewer.Btn1.transform.localPosition = btnPos[0];
				Viewer.Btn2.transform.localPosition = btnPos[2];
				
				Viewer.Btn1.gameObject.SetActive(true);
				Viewer.Btn2.gameObject.SetActive(true);
			}
			else if(temp[0] == "flying")
			{
				if(temp[1] == "robbed")
				{
					Viewer.Btn2Label.text = "查看战报"; 
					Viewer.Btn1Label.text = "反击";
					
					Viewer.Btn1.transform.localPosition = btnPos[0];
					Viewer.Btn2.transform.localPosition = btnPos[2];
					
					Viewer.Btn1.gameObject.SetActive(true);
					Viewer.Btn2.gameObject.SetActive(true);
				}
				else if(temp[1] == "rob")
				{
					Viewer.Btn2Label.text = "查看战报"; 
					Viewer.Btn2.transform.localPosition = btnPos[1];
					
					Viewer.Btn2.gameObject.SetActive(true);
					Viewer.Btn1.gameObject.SetActive(false);
				}
				
			}
			else if(temp[0] == "assault")
			{
				Viewer.Btn2Label.text = "查看战报"; 
				Viewer.Btn1Label.text = "比武";
				
				Viewer.Btn1.transform.localPosition = btnPos[0];
				Viewer.Btn2.transform.localPosition = btnPos[2];
				
				Viewer.Btn1.gameObject.SetActive(true);
				Viewer.Btn2.gameObject.SetActive(true);
			}
			// Every fight mail maps Btn2 to the battle report, whatever its action.
			choosebtn2 = 2;
		}
		else if(mailType == "system")
		{
			//系统邮件
			Viewer.Btn1.gameObject.SetActive(false);
			Viewer.Btn2.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Shows Btn1 alone in the centre slot; gray runs ChangeGrey and disables its BoxCollider,
	/// false resets the colour and re-enables it.
	/// </summary>
	private void setOneBtn(string btntext,bool gray)
	{
		Viewer.Btn1Label.text = btntext;
		Viewer.Btn1.transform.localPosition = btnPos[1];
		Viewer.Btn1.gameObject.SetActive(true);
		Viewer.Btn2.gameObject.SetActive(false);
		
		if(gray)
		{
			Viewer.BtnGray.ChangeGrey();
			Viewer.Btn1.transform.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			Viewer.BtnGray.ResetColor();
			Viewer.Btn1.transform.GetComponent<BoxCollider>().enabled = true;
		}
	}
	private void setRewards(string _rewarddata)
	{
		// A null string returns before anything changes, leaving the content label visible.
		if(_rewarddata == null) return;
		Viewer.Content.gameObject.SetActive(false);
		
		string [] data = _rewarddata.Split(',');
		
		int len = data.Length;
		UIScrollView scrollView = Viewer.ScrollView.GetComponent ("UIScrollView") as UIScrollView;
		// Up to five icons use no scrolling, e.g. 5 entries leave the scroll view disabled and 6
		// enable it.
		if(len <= 5)
			scrollView.enabled = false;
		else
			scrollView.enabled = true;
		for(int i=0;i<len;i++)
		{
			string rewardStr = data[i];
			
			// Each icon is cloned from RewardMC, named icon0, icon1 and so on, and placed at the
			// grid's local origin at unit scale until Grid.Reposition lays them out.
			Transform rewardObj = Instantiate(Viewer.RewardMC) as Transform;
			rewardObj.name = "icon"+i;
			rewardObj.parent = Viewer.Grid.transform; 
			rewardObj.localPosition = Vector3.zero;
			rewardObj.localScale = Vector3.one;
			
			
			// A C_CommonIcon is built on the clone and given one comma-separated entry as its
			// reward string.
			C_CommonIcon RewardIcon = new C_CommonIcon();
			RewardIcon.Build(rewardObj.gameObject,transform);
			RewardIcon.Modeler.setRewardInfo(rewardStr);
		}
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
	}
	
	public void on_Btn1_click(EventData e)
	{
		if(choosebtn1 == 1)//提取邮件附件
		{
			int retu = 0;
			// Only a result of 0 sends the claim; 1 to 4 each stop with a different full-bag tip,
			// and any other value does nothing.
			retu = _root.BagDataInc.checkBagFull();
			if(retu == 1)
			{
				SceneConfig.instance().show_systemTips("装备背包已满");
				return;
			}
			else if(retu == 2)
			{
				SceneConfig.instance().show_systemTips("道具背包已满");
				return;
			}
			else if(retu == 3)
			{
				SceneConfig.instance().show_systemTips("宝物背包已满");
				return;
			}
			else if(retu == 4)
			{
				SceneConfig.instance().show_systemTips("精灵背包已满");
				return;
			}
			else if(retu == 0)
			{
				// The claim request carries only this mail's user_mail_id under code 21-7.
				JSONNode sendMessage = new JSONClass();
				sendMessage["code"] = "21-7";
				sendMessage["data"] = new JSONClass();
				sendMessage["data"]["user_mail_id"].AsInt = user_mail_id;
				_root.NetProxyInc.send_to_socket_php(sendMessage, true);
			}

		}
		else if(choosebtn1 == 2)//同意/添加好友审核
		{
			JSONNode agreeContact = new JSONClass();
			agreeContact["code"] = "14-6";
			agreeContact["data"] = new JSONClass();
			// Accept and reject both use code 14-6 with the sender id as a string and the mail_id;
			// only the type field differs.
			agreeContact["data"]["friend_user_id"] = sender_user_id.ToString();
			agreeContact["data"]["type"] = "agree";
			agreeContact["data"]["mail_id"] = mail_id;
			_root.NetProxyInc.send_to_socket_php(agreeContact, true);
		}
		else if(temp[0] == "arena")//去竞技
		{
			if(SceneConfig.instance().checkSystemOpen(SystemType.Arena))
			{

				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Arena"]);
			}
		}
		else if(temp[0] == "snatch")//去夺宝
		{
			if(SceneConfig.instance().checkSystemOpen(SystemType.RobTreasure))
			{
			
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Treasure"]);
				EventCenter.instance().asyn_send(this,"checkNextNode");
			}
		}
		else if(temp[0] == "team")//去公会
		{
			if(SceneConfig.instance().checkSystemOpen(SystemType.Army))
			{
				
				int team_id = _root.UserInfo["team_id"].AsInt;
				// A positive team_id opens the guild screen; otherwise the guild create screen is
				// opened and its model then gets setTag(1).
				if(team_id > 0)
				{
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["Guild"]);
				}
				else
				{
					_root.MVCManagerInc.add_control_json(_root.MVCConfig["GuildCreate"]);
					(_root.MVCManagerInc.get_model("C_GuildCreate") as M_GuildCreate).setTag(1);
				}
			}
		}
		else if(temp[0] == "flying")//去抢矿
		{
			if(SceneConfig.instance().checkSystemOpen(SystemType.Resources))
			{
					
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Mineral"]);
			}
		}
		else if(temp[0] == "assault")//去比武
		{
			if(SceneConfig.instance().checkSystemOpen(SystemType.Contest))
			{
				
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["Contest"]);
			}
		}
	}
	public void on_Btn2_click(EventData e)
	{
		if(choosebtn2 == 1)//发送拒绝指令
		{
			JSONNode rejectCnotact = new JSONClass();
			rejectCnotact["code"] = "14-6";
			rejectCnotact["data"] = new JSONClass();
			rejectCnotact["data"]["friend_user_id"] = sender_user_id.ToString();
			rejectCnotact["data"]["type"] = "reject";
			rejectCnotact["data"]["mail_id"] = mail_id;
			_root.NetProxyInc.send_to_socket_php(rejectCnotact, true);
		}
		else if(choosebtn2 == 2)//查看战报
		{
			// The report request goes through the MVC manager to C_BattleProxy's get_data rather
			// than the socket, with round fixed at 1 and reporter_id taken from temp[2].
			JSONNode sendDate = new JSONClass();
			sendDate["code"] = "11-6";
			sendDate["round"].AsInt = 1;
			sendDate["IsMinera"].AsInt = IsMineral;
			sendDate["reporter_id"] = temp[2];
			sendDate["send_user_id"] = sender_user_id.ToString();
			_root.MVCManagerInc.send("C_BattleProxy", "get_data", sendDate);
			
		}
		else if(choosebtn2 == 3)//查看内容
		{
			EventCenter.instance().send(this, "ShowRewardWin", rewardInfo);
		}
	}
}
