/*
 * Drives the dragon detail window. setinfo stores the caller's status, own location, tab and
 * countdown, then SetwindowInfo picks which action buttons show and setdata fills labels and
 * builds helper entries through sethead. Each button handler sends a coded request built from
 * flying_id, cur_location and fight_id, so setdata must run before any click. init must run first
 * because it creates the helpData list that clear and sethead use.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
public class M_DragonInfo : ModelBase {
	
	public V_DragonInfo	Viewer = null;
	public C_DragonInfo Controler = null;
	/// <summary>
	/// statu (0, 1 or 2) selects the visible buttons; location is the caller's own location passed
	/// to setinfo, while cur_location comes from the dragon data, and the two are compared to
	/// decide ownership.
	/// </summary>
	private JSONNode data;
	private	int statu;
	private	int cur_location;
	private int location;
	private int reminedtime;
	private	int flying_id;
	private int Tab;
	private int fight_id;
	private int help_num;
	public List<C_headItem>helpData;
	
	public void init()
	{
		helpData = new List<C_headItem> ();
		// Each button is bound by method name to the handlers below, so renaming a handler
		// silently breaks its binding.
		Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_closeBtn_click",new EventData(this)));
		Viewer.button1.onClick.Add(new EventDelegate(this, "on_button1_click",new EventData(this)));
		Viewer.button2.onClick.Add(new EventDelegate(this, "on_button2_click",new EventData(this)));
		Viewer.button3.onClick.Add(new EventDelegate(this, "on_button3_click",new EventData(this)));
		Viewer.button4.onClick.Add(new EventDelegate(this, "on_button4_click",new EventData(this)));
		Viewer.button5.onClick.Add(new EventDelegate(this, "on_button5_click",new EventData(this)));
		Viewer.grabHelper.onClick.Add(new EventDelegate(this, "on_grabHelper_click",new EventData(this)));
		Viewer.closeCede.onClick.Add(new EventDelegate(this,"on_closeCede_click",new EventData(this)));
		Viewer.certainCede.onClick.Add(new EventDelegate(this,"on_certainCede_click",new EventData(this)));
		Viewer.cancelCede.onClick.Add(new EventDelegate(this,"on_cancelCede_click",new EventData(this)));

	}
	
	public void on_button1_click(EventData e)
	{
	
		// Sends request code 29-5 carrying only the dragon's flying_id.
		JSONNode JsonData = new JSONClass ();
		JsonData ["code"] = "29-5";
		JsonData ["data"] = new JSONClass ();
		JsonData ["data"] ["flying_id"].AsInt = flying_id;
		_root.NetProxyInc.send_to_socket_php (JsonData, true);
	}
	
	public void on_button2_click(EventData e)
	{
		// Opens the confirm panel; the cede request itself is sent only from on_certainCede_click.
		Viewer.promot.SetActive (true);
	}

	public void on_button3_click(EventData e)
	{
		// Registers a fresh battle proxy before sending to it, because the send is addressed by
		// the name "C_BattleProxy"; the request starts at round 1 against the occupier held in
		// fight_id.
		C_BattleProxy BattleControler = new C_BattleProxy (); 
		_root.MVCManagerInc.add_control ("C_BattleProxy", BattleControler);
		JSONNode jsonSend = new JSONClass ();
		jsonSend ["code"] = "29-9";
		jsonSend ["round"].AsInt = 1;
		jsonSend ["flying_id"].AsInt = flying_id;
		jsonSend ["location"].AsInt = cur_location;
		jsonSend ["send_user_id"].AsInt = fight_id;
		_root.MVCManagerInc.send("C_BattleProxy","get_data",jsonSend);
	}

	public void on_button4_click(EventData e)
	{
		JSONNode JsonData = new JSONClass ();
		JsonData ["code"] = "29-3";
		JsonData ["data"] = new JSONClass ();
		JsonData ["data"] ["flying_id"].AsInt = flying_id;
		JsonData ["data"] ["location"].AsInt = cur_location;
		_root.NetProxyInc.send_to_socket_php (JsonData, true);

	}

	public void on_button5_click(EventData e)
	{
		JSONNode JsonData = new JSONClass ();
		JsonData ["code"] = "29-8";
		JsonData ["data"] = new JSONClass ();
		JsonData ["data"] ["flying_id"].AsInt = flying_id;
		JsonData ["data"] ["location"].AsInt = cur_location;
		_root.NetProxyInc.send_to_socket_php (JsonData, true);
	}

	public void on_closeBtn_click(EventData e)
	{
		// Removes this window and broadcasts "Show" so listeners can reappear.
		_root.MVCManagerInc.del_control ("C_DragonInfo");
		C_Mineral mineral = new C_Mineral ();
		EventCenter.instance ().send (this, "Show");

	}

	public void on_certainCede_click(EventData e)
	{

		// Sends cede code 29-7, then closes the window and broadcasts "Show" just as closing does.
		JSONNode JsonData = new JSONClass ();
		JsonData ["code"] = "29-7";
		JsonData ["data"] = new JSONClass ();
		JsonData ["data"] ["flying_id"].AsInt = flying_id;
		_root.NetProxyInc.send_to_socket_php (JsonData, true);
		_root.MVCManagerInc.del_control ("C_DragonInfo");
		EventCenter.instance ().send (this, "Show");
	}

	public void on_cancelCede_click(EventData e)
	{
		Viewer.promot.SetActive (false);
	}

	public void on_closeCede_click(EventData e)
	{
		Viewer.promot.SetActive (false);
	}

	public void on_grabHelper_click(EventData e)
	{

		// Grabbing is allowed only when statu is 1, the dragon is not at the caller's own
		// location, and at least one helper exists; every other case shows a tip and returns.
		if (statu == 0) {
			SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺协助者");
			return;
		}
		if (statu == 1) {
			if(cur_location==location){
				SceneConfig.instance().show_systemTips("您是飞龙的占领者，不能抢夺");
				return;
			}
			if(help_num<=0){
				SceneConfig.instance().show_systemTips("该资源没有协助军，还不能抢夺");
				return;
			}
			Viewer.grabWin.SetActive(true);
		}
		if (statu == 2) {
			SceneConfig.instance().show_systemTips("您还没有占领飞龙无法抢夺协助者");
			return;
		}
	}


	public void setinfo(int tab,JSONNode _data,int Statu,int time,int Location)
	{
		data = _data;
		statu = Statu;
		location = Location;
		reminedtime = time;
		Tab = tab;	
		// Cancelling first keeps a single countdown running when setinfo is called again on the
		// same window.
		this.CancelInvoke("Timer2");
		this.InvokeRepeating("Timer2", 0.0f, 1.0f);

		// The fields must be set before this call, because SetwindowInfo reads statu, location and
		// Tab.
		SetwindowInfo (data);
	}
	
	public void Timer2()
	{
		// Ticks once a second; for example, a start of 3 shows 3, 2 and 1, and on the fourth tick
		// clears the text and stops.
		if (reminedtime <= 0)
		{
			this.CancelInvoke("Timer2");
			Viewer.time.text=string.Empty;
		}
		else {
			Viewer.time.text=StringUtil.getFormatTime(reminedtime);
			reminedtime--;

		}
	}


	public void Destroy()
	{

		
	}


	public void SetwindowInfo(JSONNode data){
		// Only Tab values 0 and 2 set the route text; any other value leaves the label unchanged.
		if (Tab == 0) {
			Viewer.styleFly.text = "普通航线";
		} else if (Tab == 2) {
			Viewer.styleFly.text = "钻石航线";
		}
		// All action buttons are hidden first, so only the ones matched below show: statu 0 shows
		// buttons 3 and 4; statu 1 shows buttons 1 and 2 at the caller's location and the
		// grab-helper otherwise; statu 2 shows button 5 only at the caller's location.
		Viewer.button1Spr.gameObject.SetActive (false);
		Viewer.button2Spr.gameObject.SetActive (false);
		Viewer.button3Spr.gameObject.SetActive (false);
		Viewer.button4Spr.gameObject.SetActive (false);
		Viewer.button5Spr.gameObject.SetActive (false);
		Viewer.chooseSpr.gameObject.SetActive (false);
		Viewer.grabHelper.gameObject.SetActive (false);

		Viewer.owner.SetActive (true);
		Viewer.assit.SetActive (true);
		Viewer.des.SetActive (false);
		Viewer.label.gameObject.SetActive (true);
		Viewer.reminedNum.gameObject.SetActive (false);
		Viewer.kind2Spr.gameObject.SetActive (true);
		Viewer.kind1Spr.gameObject.SetActive (false);
		Viewer.kind3Spr.gameObject.SetActive (false);
		Viewer.title.text = "当前快龙：";
		// cur_location is set here, before setdata, because sethead hands it to every helper
		// entry.
		cur_location = data ["location"].AsInt;
		if (statu == 0) {
			Viewer.button3Spr.gameObject.SetActive (true);
			Viewer.button4Spr.gameObject.SetActive (true);
		}
		if (statu == 1) {
			if(location==data["location"].AsInt){
				Viewer.button1Spr.gameObject.SetActive (true);
				Viewer.button2Spr.gameObject.SetActive (true);
			}
			else{
				Viewer.grabHelper.gameObject.SetActive(true);

			}
		}

		if (statu == 2) {
			if(location==data["location"].AsInt){
				Viewer.button5Spr.gameObject.SetActive (true);
			}
		}

		setdata (data);

	}

	public void setdata(JSONNode data)
	{
		fight_id = data ["user_id"].AsInt;
		int level = data ["userinfo"] ["level"].AsInt;
		int production = data ["quantity"].AsInt;
		int maxworkseconds = data ["maxworkseconds"].AsInt;
		int profit = 0;
		flying_id = data ["flying_id"].AsInt;
		string SQLstring="SELECT * FROM sg_flying WHERE id IN (" + flying_id + ") ";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, SQLstring);
		// If the query returns several rows, the name from the last row is the one shown.
		while(qr.Step())
		{
			Viewer.kind.text=qr.GetString("name");
		}
		// Worked example: level 10, maxworkseconds 7200 and quantity 50 give (0.25 + 0.05) × 7200
		// × 50 / 100 = 1080 coins; the fraction is truncated by the int cast.
		profit=(int) ((0.25+level*0.005)*maxworkseconds*production/100);
		Viewer.production.text=(string) data["quantity"];


		Viewer.occupier_name.text=(string) data["userinfo"]["nickname"];
		Viewer.occupier_lev.text="lv."+(string) data["userinfo"]["level"];
		int number = data ["extends"].AsInt;
		// The extension label is written only when the count is positive, so a zero count leaves
		// any earlier text in place.
		if (number >0) {
			Viewer.extend.text="已延长"+ (string)data["extends"] +"次";
		} 

		JSONArray rewardData = data["helpdata"] as JSONArray;
		Viewer.profit.text = "预计获得"+profit + "金币";
		// Integer division floors the hours, so 5400 seconds displays as 1.
		Viewer.profit_time.text = "占领"+maxworkseconds/(3600)+"小时";

		int help_count = rewardData.Count;
		help_num=help_count;

		// The count is shown out of a fixed 3; each helper row is an array whose element 1 fills
		// the matching name label.
		if (help_count > 0) {
			Viewer.num.text=help_count+"/"+3;

			for(int i = 0;i<help_count;i++)
			{
				JSONArray helpdata=rewardData[i] as JSONArray;
				Viewer.helpers[i].text=(string) helpdata[1];
				

			}

			sethead(rewardData);
		}
	}


	public void sethead(JSONArray helpdata)
	{

		// Existing head entries are destroyed first, so repeated calls do not stack duplicates.
		clear ();
		Transform item;
		C_headItem cItem;
		int count = helpdata.Count;
		for (int i = 0; i < count; i++)
		{

			//参与者
			JSONArray dataRow =helpdata[i] as JSONArray;
			item = UnityEngine.Object.Instantiate(Viewer.Item) as Transform;
			item.transform.parent=Viewer.ScrollView.transform;
			if(i%2==0){
				item.transform.localPosition = new Vector3(35,140-70*i,0);
			}
			else{
				item.transform.localPosition = new Vector3(240,140-70*(i-1),0);
			}
			
			// This final assignment decides placement: each entry sits 80 units below the previous
			// one from y = 140, so i = 2 lands at y = −20.
			item.transform.localPosition = new Vector3(35,140-80*i,0);

			item.transform.localScale=Vector3.one;
			
			cItem = new C_headItem();
			// Each entry's model gets the row plus flying_id, cur_location and fight_id, so these
			// must already be set by setdata.
			cItem.Build(item.gameObject, this.transform);
			cItem.Modeler.setinfo(dataRow,flying_id,cur_location,fight_id);
			helpData.Add(cItem);
		}
		
	}

	public void clear()
	{
		int count = helpData.Count;
		for (int i = 0; i < count; i++)
		{
			C_headItem cItem = helpData[i];
			cItem.Destroy();
		}
		
		helpData.Clear();
	}

}
