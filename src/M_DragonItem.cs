/*
 * Drives one dragon row in a list. setinfo animates the row in from the left, marks it when it
 * sits at the caller's location, tints the button by the quality looked up in the local database,
 * shows one icon per helper, and starts a per-second countdown. When the countdown ends, and when
 * the row is clicked, it broadcasts events through EventCenter carrying its data.
 */
using UnityEngine;
using SimpleJSON;

public class M_DragonItem : ModelBase  {

	public V_DragonItem	Viewer=null;
	public C_DragonItem	Controler=null;
	public JSONNode info;
	private	int		reminedtime;
	private int			statu;
	private	int		location;
	private int			tab;
	private	int		flying_id;
	private	int		cur_location;
	private JSONNode	ScoketId;
	private string			icon;
	private C_DragonInfo	dragoninfo;
	private int			quality;
	private JSONArray user_flying_id;
	private bool		buttonSwitch;

	public void init()
	{
		user_flying_id = new JSONArray ();
		Viewer.button.onClick.Add(new EventDelegate(this, "on_button_click",new EventData(this)));
	}

	public void setinfo(int Tab,JSONNode _data,int Statu, Vector3 localposition, int page, int Location = -1)
	{
		// The start lies 500 units left of the target plus 1000 per extra page; for example, x =
		// 100 on page 2 starts at −1400 and slides for 2.0 seconds.
		Viewer.tween.from.x = localposition.x-500-(page-1)*1000;
		Viewer.tween.from.y = localposition.y;
		Viewer.tween.from.z = 0;
		Viewer.tween.to.x = localposition.x;
		Viewer.tween.to.y = localposition.y;
		Viewer.tween.to.z = 0;
		Viewer.tween.duration = 1.0f + 0.5f * page;



		info = _data;

		statu = Statu;
		location = Location;
		tab = Tab;
		cur_location = _data ["location"].AsInt;
		// The mine marker shows only when the dragon's location equals the passed Location; the
		// default of −1 hides it unless the data also says −1.
		if (location == cur_location) {
			Viewer.mine.gameObject.SetActive(true);
		}
		else{
			Viewer.mine.gameObject.SetActive(false);
			}
		reminedtime = _data ["remainseconds"].AsInt;
		Viewer.name.text = (string)_data ["userinfo"] ["nickname"];
		flying_id = _data ["flying_id"].AsInt;
		ScoketId = _data ["id"];
		string SQLstring="SELECT * FROM sg_flying WHERE id IN (" + flying_id + ") ";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, SQLstring);
		while(qr.Step())
		{	
			quality=qr.GetInteger("quality");
		}

		// Qualities 1 to 6 each set a default button colour; any other value, or a query with no
		// rows, leaves the colour as it was, and quality keeps its earlier value.
		switch (quality) {
		case 1:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(1f,1f,1f);
			break;
		case 2:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(0.5568628f,1f,0.654902f);
			break;
		case 3:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(0.5372549f,0.84705883f,1f);
			break;
		case 4:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(0.94509804f,0.6039216f,1f);
			break;
		case 5:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(1f,0.75686276f,0.49411765f);
			break;
		case 6:
			Viewer.button.GetComponent<UIButton>().defaultColor=new Color(1f,0.52156866f,0.53333336f);
			break;
		
		}


		JSONArray rewardData = _data["helpdata"] as JSONArray;
		int help_count = rewardData.Count;
		// One helper icon shows per helper, for 0 to 3 helpers; counts above 3 match no case, so
		// the icons keep their previous state.
		switch (help_count) {
		case 0:
			Viewer.help1.gameObject.SetActive(false);
			Viewer.help2.gameObject.SetActive(false);
			Viewer.help3.gameObject.SetActive(false);
			break;
		case 1:
			Viewer.help1.gameObject.SetActive(true);
			Viewer.help2.gameObject.SetActive(false);
			Viewer.help3.gameObject.SetActive(false);
			break;
		case 2:
			Viewer.help1.gameObject.SetActive(true);
			Viewer.help2.gameObject.SetActive(true);
			Viewer.help3.gameObject.SetActive(false);
			break;
		case 3:
			Viewer.help1.gameObject.SetActive(true);
			Viewer.help2.gameObject.SetActive(true);
			Viewer.help3.gameObject.SetActive(true);
			break;

		}
		 
		if(Viewer){
		// Cancelling before restarting leaves a single countdown when the row is refreshed.
		this.CancelInvoke("Timer");
		this.InvokeRepeating("Timer", 0.0f, 1.0f);
		}

	}
	
	public void Timer()
	{
		if (reminedtime <= 0)
		{
			// At zero the countdown stops and broadcasts the dragon's flying_id, its record id and
			// its location, in that order.
			this.CancelInvoke("Timer");
			Viewer.Flytime.text=string.Empty;
			EventCenter.instance().send(this,"ShowSocketId",flying_id);
			EventCenter.instance().send(this,"UserFlyingId",ScoketId);
			EventCenter.instance().send(this,"ShowLocation",cur_location);

		}
		else {
			Viewer.Flytime.text=StringUtil.getFormatTime(reminedtime);
			reminedtime--;
		}
	}

	public void on_button_click(EventData e)
	{
		// The current remaining time is sent ahead of the row data, so a listener receives both in
		// that order.
		EventCenter.instance ().send (this, "ShowTime", reminedtime);
		EventCenter.instance ().send (this, "Show", info);
	}


}
