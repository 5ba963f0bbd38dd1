/*
 * Drives the destiny-lighting page. init wires the return and middle-node clicks, subscribes to
 * the 24-1 and 24-2 replies and requests 24-1. Each 24-1 reply stores the current id and star
 * total, then fills the centre, neighbours and header from the local sg_destiny table and the user
 * info. A middle click checks stars and copper, then plays Effects, which sends 24-2 partway
 * through and resets the view at the end. The 24-2 reply updates bonuses and purse and requests
 * 24-1 again, reloading the page for the new destiny.
 */
using System.Collections.Generic;

using System.Collections;

using UnityEngine;

public class M_Destiny : ModelBase
{
	public V_Destiny Viewer;

	public C_Destiny Controler;

	/// <summary>
	/// Current destiny id from the 24-1 reply; it picks the sg_destiny row and drives the id 1, id
	/// 240 and upgrade-range cases in setMiddleInfo.
	/// </summary>
	private int id;
	private int totalStars;
	/// <summary>
	/// Row last read by setMiddleInfo; the neighbour queries overwrite it, so fields of the current
	/// destiny must be read before they run.
	/// </summary>
	private SimpleJSON.JSONNode info;
	/// <summary>
	/// Zero until the first 24-1 reply, which alone fills the bottom bonus totals; later totals
	/// arrive with 24-2.
	/// </summary>
	private int firstTimeCome;
	private string needStar;
	private int avaliableStar;
	private int count;
	/// <summary>
	/// Gate for leftName: setMiddleInfo captures a name only at 0 and raises it to 1, and Effects
	/// lowers it back after using the name.
	/// </summary>
	private int nameChangeCount;
	private double totalCopper;
	private int neededCopper;
	private int comeCount;
	private string leftName = string.Empty;
	/// <summary>
	/// colorCount advances once per lighting and colorType = colorCount%3+1, so starting from
	/// colorCount 1 the runs use sprite suffixes 2, 3, 1, 2 and so on.
	/// </summary>
	private int colorCount = 1;
	private int colorType = 2;
	
	/// <summary>
	/// Click and reply handlers are registered before destinyInit sends 24-1, so a listener exists
	/// when the reply arrives.
	/// </summary>
	public void init() {
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_ReturnBtn_click", new EventData(this, null)));
		
		Viewer.DestinyMiddleClick.onClick.Add(new EventDelegate(this, "on_DestinyMiddle_click", new EventData(this, null)));

		EventCenter.instance().asyn_add(this, "Php_24_1");
		EventCenter.instance().asyn_add(this, "Php_24_1_error");
		
		EventCenter.instance().asyn_add(this, "Php_24_2");
		EventCenter.instance().asyn_add(this, "Php_24_2_error");

		destinyInit();
	}
	
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_24_1");
		EventCenter.instance().remove(this, "Php_24_1_error");
		
		EventCenter.instance().remove(this, "Php_24_2");
		EventCenter.instance().remove(this, "Php_24_2_error");

		SceneConfig.instance().ReleaseTexture();
	}

	//---------------------------------------------------------
    //点亮流程动画
    //---------------------------------------------------------
	IEnumerator Effects()
	{
		// Waits add up to 1.8 s: the star tweens from 0.2 s and is reset at 0.6 s, the animated
		// copies appear at 0.7 s, 24-2 goes out at 0.8 s, the middle and right copies tween from
		// 1.5 s, and at 1.8 s the static nodes return and the view is reset.
		if(count == 0){
			Viewer.AnimateT.active = true;
			count++;
		}else{
			Viewer.Anima.Rebind();
		}

		yield return new WaitForSeconds(0.2f);
		(Viewer.StarT.GetComponent("TweenTransform") as TweenTransform).enabled=true;

		yield return new WaitForSeconds(0.4f);
		Viewer.StarT.active = false;
		(Viewer.StarT.GetComponent("TweenTransform") as TweenTransform).enabled=false;
		(Viewer.StarT.GetComponent("TweenTransform") as TweenTransform).ResetToBeginning();
		Viewer.StarT.localPosition = new Vector3(-175,360,0);
		Viewer.StarT.active = true;

		yield return new WaitForSeconds(.1f);
		// Destiny 1 has no left neighbour, so its left copy stays hidden.
		if(id != 1){
			Viewer.LeftDestinyT.active = true;
		}
		Viewer.MiddleDestinyT.active = true;
		Viewer.Text.transform.active = true;
		Viewer.RightDestinyT.active = true;

		yield return new WaitForSeconds(.1f);
		// Static nodes are hidden while the copies animate; the lighting request is sent here and
		// the coroutine does not wait for its reply.
		Viewer.DestinyLeft.active = false;
		Viewer.DestinyMiddle.active = false;
		Viewer.PikapikaT.active = false;
		Viewer.DestinyRight.active = false;
		destinyActive();

		yield return new WaitForSeconds(.5f);
		Viewer.LeftDestinyT.active = false;
		
		

		// For example colorCount 4 gives 4%3+1 = 2, so the middle copy shows tianming_2.
		colorType = colorCount%3+1;
		Viewer.MiddleDestinyT.GetComponent<UISprite>().spriteName = "tianming_"+colorType;
		Viewer.MiddleDestinyT.GetComponent<UISprite>().color = new Color(1,1,1,1);
		colorCount++;
			
		yield return new WaitForSeconds(.2f);
		Viewer.MiddleDestinyName.transform.active = false;
		(Viewer.MiddleDestinyT.GetComponent("TweenTransform") as TweenTransform).enabled=true;
		(Viewer.Text.transform.GetComponent("TweenTransform") as TweenTransform).enabled=true;
		(Viewer.RightDestinyT.GetComponent("TweenTransform") as TweenTransform).enabled=true;
		(Viewer.RightDestinyName.transform.GetComponent("TweenScale") as TweenScale).enabled=true;
		
		Viewer.LeftDestinyT.GetComponent<UISprite>().color = new Color(0,0,1,1);
		
		// leftName is the name of the row after next_destiny_id, captured in setMiddleInfo.
		Viewer.LeftDestinyName.text = leftName;
		yield return new WaitForSeconds(.3f);
		Viewer.LeftDestinyT.active = true;
		
		nameChangeCount --;
		Viewer.DestinyLeft.GetComponent<UISprite>().spriteName = "tianming_"+colorType;
		Viewer.DestinyLeft.active = true;
		Viewer.DestinyMiddle.active = true;
		Viewer.PikapikaT.active = true;
		Viewer.DestinyRight.active = true;
		
		
		// The copies are hidden and the middle, text, right and name tweens are rewound so the
		// next run starts from the beginning.
		Viewer.LeftDestinyT.active = false;
		Viewer.Text.transform.active = false;
		Viewer.MiddleDestinyT.active = false;
		Viewer.RightDestinyT.active = false;
		(Viewer.MiddleDestinyT.GetComponent("TweenTransform") as TweenTransform).ResetToBeginning();
		(Viewer.Text.transform.GetComponent("TweenTransform") as TweenTransform).ResetToBeginning();
		(Viewer.RightDestinyT.GetComponent("TweenTransform") as TweenTransform).ResetToBeginning();
		(Viewer.RightDestinyName.transform.GetComponent("TweenScale") as TweenScale).ResetToBeginning();

		// Also re-enables the middle collider that on_DestinyMiddle_click disabled, so lighting
		// can be tried again.
		resetShowDestinyView();
	}
	//---------------------------------------------------------
	//界面操作
	//---------------------------------------------------------
	public void on_ReturnBtn_click(EventData e) {
		// Loads the Home control from the MVC config.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
    }
	//点亮
	public void on_DestinyMiddle_click(EventData e) {
		//点亮时不许继续点击
		(Viewer.DestinyMiddle.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
		// The collider was just disabled to block repeat clicks; each refusal branch turns it back
		// on, and on success resetShowDestinyView does so when Effects ends. Stars are checked
		// before copper, so with both short only the star tip shows.
		if(avaliableStar < int.Parse(needStar)){
			SceneConfig.instance().show_systemTips("副本星数不足，无法点亮");
			(Viewer.DestinyMiddle.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		}else if(totalCopper < neededCopper){
			SceneConfig.instance().show_systemTips("金币不足，无法点亮");
			(Viewer.DestinyMiddle.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
		}else{
			StartCoroutine(Effects());
		}
	}
	//---------------------------------------------------------
	//请求数据   天命页码
	//---------------------------------------------------------
	void destinyInit(){
      // Asks the server for page data with empty data; the reply comes back to Php_24_1.
      SimpleJSON.JSONNode sendInfo = new SimpleJSON.JSONClass();  
           sendInfo["code"]="24-1";
		   sendInfo["data"]=string.Empty;
		  _root.NetProxyInc.send_to_socket_php(sendInfo, true);
	}
	//点亮天命
	void destinyActive(){
	  // Same request shape with code 24-2; the reply goes to Php_24_2.
	  SimpleJSON.JSONNode sendInfo = new SimpleJSON.JSONClass();  
           sendInfo["code"]="24-2";
		   sendInfo["data"]=string.Empty;
		  _root.NetProxyInc.send_to_socket_php(sendInfo, true);
	}
	//请求数据返回  天命页码
	public void Php_24_1(EventData e) {
		SimpleJSON.JSONNode data = e.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode content = data["content"];
		//宿命id
		id = content["destiny_id"].AsInt;
		//宿命总星数
		totalStars = content["destinystars"].AsInt;
		// Order matters: setMiddleInfo queries by the id just read, and setTopInfo copies
		// totalStars into avaliableStar.
		setMiddleInfo();
		setTopInfo();
		if(firstTimeCome == 0){
			SimpleJSON.JSONNode buff = content["buffdata"];
			setBottomInfo(buff);
			firstTimeCome++;
		}
		// Gender 1 and 0 pick different portraits; any other value keeps the current texture.
		int sex = _root.UserInfo["gender"].AsInt;
		if(sex == 1){
			Viewer.PlayerPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/025");
		}else if(sex == 0){
			Viewer.PlayerPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/175");
		}
		Viewer.PlayerPic.MakePixelPerfect();
	}

	public void Php_24_1_error(EventData e) {
  
    }

	//点亮 返回后再次请求数据
	public void Php_24_2(EventData e) {
		// Unlike 24-1, every 24-2 reply rewrites the bottom bonus totals.
		SimpleJSON.JSONNode bufff = (e.Data as SimpleJSON.JSONNode)["content"]["buffdata"];
		setBottomInfo(bufff);
		
		SimpleJSON.JSONNode data = e.Data as SimpleJSON.JSONNode;
		SimpleJSON.JSONNode purse = data["content"]["purse"];
		_root.RefreshPurse(purse);
		// Asking for 24-1 again reloads the centre, neighbours and header for the newly current
		// destiny.
		destinyInit();
	}

	public void Php_24_2_error(EventData e) {
  
    }
	
//	文字更新
	public void setTopInfo() {
		SimpleJSON.JSONNode info = _root.UserInfo;
		
		Viewer.Level.text = (string)info["level"];
        Viewer.Name.text = (string)info["nickname"];
        Viewer.VipLevel.text = "VIP"+(string)info["vip"];
    	totalCopper = info["copper"].AsDouble;
    	Viewer.Copper.text = (string)info["copper"];
    	Viewer.Coin.text =(string)info["gold"];
    	
    	avaliableStar = totalStars;
    	Viewer.FbStarNum.text = "X"+avaliableStar;
    }
	
	
	
	//显示上下天命  中间的更新
	public void setMiddleInfo() {
		string queryString;
		SQLiteQuery query = null;
		
		queryString = "SELECT * FROM sg_destiny where id="+id;
		query = new SQLiteQuery(_root.ConnDBInc.DB, queryString);
		while (query.Step()) {
			info = query.GetOneData();
			neededCopper = info["copper"].AsInt;
			Viewer.NeededCopper.text = (string)info["copper"]+"";
			needStar = (string)info["stars"];
			Viewer.NeededStar.text = "需       X"+needStar;

			Viewer.DestinyMiddleName.text = (string)info["name"];
			// The animated name label is filled only while it still shows 星辰; after that
			// resetShowDestinyView keeps it in step.
			if(Viewer.MiddleDestinyName.text.Equals("星辰")){
				Viewer.MiddleDestinyName.text = (string)info["name"];
				Viewer.Text.text = (string)info["name"];
			}
			
			string abilitydata= (string)info["abilitydata"];
			// abilitydata is a comma list of type|value pairs, for example 6|1500,9|30 gives two
			// abilities.
			string[] abilities = abilitydata.Split(","[0]);
			int len = abilities.Length;
			int add = 0;
			// One ability uses slot 0; two use slots 1 and 2 through add = 1. Other counts leave
			// add at 0 and both plus nodes as they were.
			if(len == 1){
				add = 0;
				Viewer.plus[0].active = true;
				Viewer.plus[1].active = false;
			}else if(len == 2){
				add = 1;
				Viewer.plus[0].active = false;
				Viewer.plus[1].active = true;
			}
			for (int i = 0; i < len; i++) {
				string[] ability =  abilities[i].Split ("|"[0]);
				int id =  int.Parse(ability[0]);
				
				switch(id){
					case 1:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						Viewer.PlusNums[i+add].text = "+"+(string)ability[1];
						break;
					case 4:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						Viewer.PlusNums[i+add].text = "+"+(string)ability[1];
						break;
					case 5:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						Viewer.PlusNums[i+add].text = "+"+(string)ability[1];
						break;
					case 6:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						// Types 6, 7 and 8 are shown divided by 100 with integer division, so 1550
						// shows +15; types 1, 4, 5 and 9 show the raw text.
						int add1 = int.Parse(ability[1])/100;
						Viewer.PlusNums[i+add].text = "+"+add1;
						break;
					case 7:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						int add2 = int.Parse(ability[1])/100;
						Viewer.PlusNums[i+add].text = "+"+add2;
						break;
					case 8:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						int add3 = int.Parse(ability[1])/100;
						Viewer.PlusNums[i+add].text = "+"+add3;
						break;
					case 9:
						Viewer.PlusTypes[i+add].text = setPlusType(ability[0]);
						Viewer.PlusNums[i+add].text = "+"+(string)ability[1];
						break;
				}
			}


		}
		// Read from info after the loop, so these are the current row's neighbour ids only when
		// that query found a row.
		string prev_destiny_id = (string)info["prev_destiny_id"];//左边id
		string next_destiny_id = (string)info["next_destiny_id"];//右边id
		// "0" means no neighbour, and the static node on that side is hidden.
		if(prev_destiny_id != "0"){
			queryString = "SELECT * FROM sg_destiny where id="+int.Parse(prev_destiny_id);
			query = new SQLiteQuery(_root.ConnDBInc.DB, queryString);
			while (query.Step()) {
				info = query.GetOneData();
				Viewer.DestinyLeftName.text = (string)info["name"];
				if(Viewer.LeftDestinyName.text.Equals("星辰")){
					Viewer.LeftDestinyName.text = (string)info["name"];
				}
			}
		}else{
			Viewer.DestinyLeft.active = false;
		}
		if(next_destiny_id != "0"){
			queryString = "SELECT * FROM sg_destiny where id="+int.Parse(next_destiny_id);
			query = new SQLiteQuery(_root.ConnDBInc.DB, queryString);
			while (query.Step()) {
				info = query.GetOneData();
				Viewer.DestinyRightName.text = (string)info["name"];
				if(Viewer.RightDestinyName.text.Equals("星辰")){
					Viewer.RightDestinyName.text = (string)info["name"];
				}
			}
			
			
				// Looks up the destiny after next (next id + 1) and keeps its name as leftName,
				// but only while the gate is 0.
				queryString = "SELECT * FROM sg_destiny where id="+(int.Parse(next_destiny_id)+1);
				query = new SQLiteQuery(_root.ConnDBInc.DB, queryString);
				while (query.Step()) {
					info = query.GetOneData();
					if(nameChangeCount == 0){
						leftName = (string)info["name"];
						nameChangeCount++;
					}
				}

			
		}else{
			Viewer.DestinyRight.active = false;
		}
		comeCount++;
		// Ids other than 240 hide the left copy; 240 hides the right copy instead.
		if(id == 1){
			Viewer.LeftDestinyT.active = false;
		}else if(id == 240){
			Viewer.RightDestinyT.active = false;
		}else{
			Viewer.LeftDestinyT.active = false;
		}
		
		
		//最大阶升级需要的升阶
		if(id <= 77){
			Viewer.DestinyUpgrade[0].active = true;
			Viewer.DestinyUpgrade[1].active = false;
			Viewer.NeededDestinyNum[0].text = (78-id)+"";
		}else if(id <=204){
			Viewer.DestinyUpgrade[0].active = false;
			Viewer.DestinyUpgrade[1].active = true;
			Viewer.NeededDestinyNum[1].text = (205-id)+"";
		}else{
			Viewer.DestinyUpgrade[0].active = false;
			Viewer.DestinyUpgrade[1].active = false;
		}
	}
	//底部加成显示
	public void setBottomInfo(SimpleJSON.JSONNode plus) {
		// Each entry is an array [type, value] using the same type codes and divide-by-100 rule as
		// setMiddleInfo; unknown types are skipped.
		int len = plus.Count;
		for (int i=0; i<len; i++) {
			SimpleJSON.JSONNode buf = plus[i];
			int type = buf[0].AsInt;
			switch(type){
				case 1:
					Viewer.Life.text = "+"+(string)buf[1];
					break;
				case 4:
					Viewer.PhysicalArmor.text = "+"+(string)buf[1];
					break;
				case 5:
					Viewer.MagicArmor.text = "+"+(string)buf[1];
					break;
				case 6:
					int Tongshuai1 = buf[1].AsInt/100;
					Viewer.Tongshuai.text = "+"+Tongshuai1;
					break;
				case 7:
					int Wuli1 = buf[1].AsInt/100;
					Viewer.Wuli.text = "+"+Wuli1;
					break;
				case 8:
					int Zhili1 = buf[1].AsInt/100;
					Viewer.Zhili.text = "+"+Zhili1;
					break;
				case 9:
					Viewer.Attack.text = "+"+(string)buf[1];
					break;
			}
		}
	}
	//类型名
	string setPlusType(string num) {
		// Maps the type code to its label; codes not listed, such as 2 or 3, return null.
		string type = null;
		
		switch(num) {
			case "1":
				type = "生命";
				break;
			case "4":
				type = "物防";
				break;
			case "5":
				type = "法防";
				break;
			case "6":
				type = "统帅";
				break;
			case "7":
				type = "武力";
				break;
			case "8":
				type = "智力";
				break;
			case "9":
				type = "攻击";
				break;
		}
		return type;
	}
	//天命点亮后 重置显示界面
	public void resetShowDestinyView() {
		
		// Moves each animated copy back onto its static node and copies the static names into it,
		// so the copies match the freshly loaded page before the next lighting.
		Viewer.LeftDestinyT.position = Viewer.DestinyLeft.position;
		Viewer.LeftDestinyT.GetComponent<UISprite>().spriteName = "tianming_"+colorType;
		Viewer.LeftDestinyT.GetComponent<UISprite>().color = new Color(1,1,1,1);
		Viewer.MiddleDestinyName.transform.active = true;
		Viewer.LeftDestinyName.fontSize = 24;
		Viewer.LeftDestinyName.text = Viewer.DestinyLeftName.text;
		
		Viewer.MiddleDestinyT.position = Viewer.DestinyMiddle.position;
		Viewer.MiddleDestinyT.localScale = new Vector3(1,1,1);
		Viewer.MiddleDestinyT.GetComponent<UISprite>().color = new Color(0,0,1,1);
		Viewer.MiddleDestinyName.fontSize = 30;
		Viewer.MiddleDestinyName.text = Viewer.DestinyMiddleName.text;
		Viewer.Text.text = Viewer.DestinyMiddleName.text;
		Viewer.Text.transform.position =  Viewer.DestinyMiddleName.transform.position;
		Viewer.Text.transform.localScale = new Vector3(1,1,1);
		
		Viewer.RightDestinyT.position = Viewer.DestinyRight.position;
		Viewer.RightDestinyT.GetComponent<UISprite>().color = new Color(0,0,1,1);
		Viewer.RightDestinyName.fontSize = 24;
		Viewer.RightDestinyName.text = Viewer.DestinyRightName.text;

		(Viewer.MiddleDestinyT.GetComponent("TweenTransform") as TweenTransform).enabled=false;
		(Viewer.Text.transform.GetComponent("TweenTransform") as TweenTransform).enabled=false;
		(Viewer.RightDestinyT.GetComponent("TweenTransform") as TweenTransform).enabled=false;
		(Viewer.RightDestinyName.transform.GetComponent("TweenScale") as TweenScale).enabled=false;
		
		(Viewer.DestinyMiddle.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
	}
}
