/*
 * Drives the soul-hunting screen by wiring button clicks and server responses (24-1, 24-3, 24-4)
 * to handlers, and keeps the box, currency labels and soul grids in step with _root.UserInfo and
 * the bag. A hunt click checks bag space and cost and sends 24-3 with a count. The response
 * advances the box tier, refreshes the purse, loads the rewards into the bag and starts one
 * coroutine per reward that plays an effect and then appends a grid item. A ten-time dragon call
 * follows the same response path through 24-4; a single call only moves the box and purse. Fields
 * such as num, callDragonNum, CallDragonClick and firstCome carry state from a click to its
 * response and into the box animation.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class M_HunterSoul : ModelBase {
	
	public V_HunterSoul Viewer;
	public C_HunterSoul Controler;
	
	private string hunterSoulId;   //宝箱ID
	/// <summary>
	/// Filled by the 24-3 and ten-time 24-4 responses; each addSoulItem coroutine gets an index
	/// into it and reads the id after its wait.
	/// </summary>
	private List<int> addSoulId;    //新增战魂ID
	/// <summary>
	/// Number of items shown in the hunt grid; addSoulItem uses it to find the last item's position
	/// and to name the next one.
	/// </summary>
	private int itemNumAdd;        //新增战魂数量
	
	private string getSoulDes;   //获得战魂description
	
	private int ShenLLNum;    // 神龙令拥有数量
	private int golds;        // 钻石数量
	
	private List<Transform> soulItemT;
	private List<C_SoulItem> soulItemC;
	
	/// <summary>
	/// Stored as ten times the price string passed to setBottomInfo, e.g. "4000" gives 40000, and
	/// compared with UserInfo copper before a hunt.
	/// </summary>
	private int costCopper;       //战魂碎片消耗
	
	/// <summary>
	/// 0 makes setBoxShow place the boxes directly, with no tween; it is bumped after that first
	/// layout and reset by on_ChooseHuntSoul_click.
	/// </summary>
	private int firstCome = 0;
	
	/// <summary>
	/// Set from the unfiltered war-soul count in setFightSoulListInfo and bumped per added item;
	/// the click handlers compare it against a capacity of 150.
	/// </summary>
	private int haveNum;   //徽章背包已有数量
	
	/// <summary>
	/// Set to 1 by a single dragon call so the next setBoxShow re-enables the hunt button right
	/// after the tween, skipping the extra 1.4 s wait.
	/// </summary>
	private int CallDragonClick = 0;   //召唤神龙开宝箱
	
	/// <summary>
	/// Also set to 50 by on_QuickHuntFiftyTimes_click; it is sent as the count in the 24-3 request.
	/// </summary>
	private int num = 1;  //开宝箱1 or 10
	
	/// <summary>
	/// Starts at 0, set to 10 just before a ten-time request, and set back to 1 after the ten-time
	/// response or any 24-4 error, so Php_24_4 can tell which request it answers.
	/// </summary>
	private int callDragonNum;  //神龙召唤开宝箱 1 or 10
	
	public void init() {
		// Handlers are bound by method name, so renaming any on_..._click method breaks its button
		// without a compile error.
		Viewer.HunterSoulBtn.onClick.Add(new EventDelegate(this, "on_HunterSoulBtn_click", new EventData(this, null)));							//猎魂
		Viewer.QuickHuntSoul.onClick.Add(new EventDelegate(this, "on_QuickHuntSoul_click", new EventData(this, null)));						//快速抽取
		Viewer.CallDragonBall.onClick.Add(new EventDelegate(this, "on_CallDragonBall_click", new EventData(this, null)));						//召唤神龙
		Viewer.CallOneTime.onClick.Add(new EventDelegate(this, "on_CallOneTime_click", new EventData(this, null)));							//一次
		Viewer.CallTenTimes.onClick.Add(new EventDelegate(this, "on_CallTenTimes_click", new EventData(this, null)));							//十次
		Viewer.QuickHuntTenTimes.onClick.Add(new EventDelegate(this, "on_QuickHuntTenTimes_click", new EventData(this, null)));				//十次
		Viewer.QuickHuntFiftyTimes.onClick.Add(new EventDelegate(this, "on_QuickHuntFiftyTimes_click", new EventData(this, null)));			//五十次
		Viewer.CloseQuickHuntSoul.onClick.Add(new EventDelegate(this, "on_CloseQuickHuntSoul_click", new EventData(this, null)));				//关闭快速抽取
		Viewer.CloseCallDragonBall.onClick.Add(new EventDelegate(this, "on_CloseCallDragonBall_click", new EventData(this, null)));			//关闭召唤神龙
		Viewer.EquipFightSoul.onClick.Add(new EventDelegate(this, "on_EquipFightSoul_click", new EventData(this, null)));						//立即装备战魂
        Viewer.FightSoulIntroduction.onClick.Add(new EventDelegate(this, "on_FightSoulIntroduction_click", new EventData(this, null)));        //战魂介绍
		Viewer.ChooseHuntSoul.onClick.Add(new EventDelegate(this, "on_ChooseHuntSoul_click", new EventData(this, null)));						//猎魂选择
		Viewer.ChooseFightSoul.onClick.Add(new EventDelegate(this, "on_ChooseFightSoul_click", new EventData(this, null)));					//战魂选择
    	// The event names match the Php_ methods below, which receive the responses; Destroy must
    	// remove the same five names.
    	EventCenter.instance().asyn_add(this, "Php_24_1");	
		EventCenter.instance().asyn_add(this, "Php_24_3");	
		EventCenter.instance().asyn_add(this, "Php_24_3_error");	
		EventCenter.instance().asyn_add(this, "Php_24_4");	
		EventCenter.instance().asyn_add(this, "Php_24_4_error");
		
		// The lists are created before GetHunterSoulId runs, because setFightSoulListInfo reads
		// soulItemT.Count.
		soulItemT = new List<Transform>();
		soulItemC = new List<C_SoulItem>();
		addSoulId = new List<int>();
		
		SoulInitRequest();
		GetHunterSoulId();
    }
	
	public void Destroy() {
		EventCenter.instance().remove(this, "Php_24_1");	
		EventCenter.instance().remove(this, "Php_24_3");	
		EventCenter.instance().remove(this, "Php_24_3_error");	
		EventCenter.instance().remove(this, "Php_24_4");	
		EventCenter.instance().remove(this, "Php_24_4_error");
	}
	
	public void SoulInitRequest() {
		JSONNode anObject = new JSONClass();
		anObject["code"] = "24-1";
		
		JSONNode data = new JSONClass();
		anObject["data"] = data;
		
		// Sends an empty data object; the Php_24_1 handler does nothing with the answer.
		_root.NetProxyInc.send_to_socket_php(anObject);
	}
	
	public void HunterSoulClickRequest() {
		JSONNode anObject = new JSONClass();
		anObject["code"] = "24-3";
		
		JSONNode data = new JSONClass();
		data["huntsoul_id"] = hunterSoulId;
		// num is 1, 10 or 50 depending on which button set it just before this call.
		data["count"].AsInt= num;
		
		anObject["data"] = data;
		
		_root.NetProxyInc.send_to_socket_php(anObject);
	}
	
	public void CallDragonRequest() {
		JSONNode anObject = new JSONClass();
		anObject["code"] = "24-4";
		
		JSONNode data = new JSONClass();
		// A single call sends no count field at all; only the ten-time call adds count = 10.
		if (callDragonNum == 10) {
			data["count"].AsInt = callDragonNum;
		}
		
		anObject["data"] = data;
		
		_root.NetProxyInc.send_to_socket_php(anObject);
	}
	
	public void GetHunterSoulId() {
		JSONNode userInfo = _root.UserInfo;
		// Refreshes the top bar, the box and the hunt grid from this id; setBottom rewrites "0" to
		// "1" before use.
		hunterSoulId = userInfo["huntsoul_id"];
		setTopInfo ();
		setBottom ();
		setFightSoulListInfo ();
	}
	
	public void setBottom() {
		// An id of "0" is shown as the first box; any id outside "1" to "5" keeps the previous
		// labels, and a non-numeric id makes int.Parse throw below.
		if (hunterSoulId=="0")
		{
			hunterSoulId ="1";
		}
		switch (hunterSoulId) {
			case "1":
				setBottomInfo("陈旧宝盒", Color.white, new Color(0,0,1,1), "4000");
				break;
			case "2":
				setBottomInfo("崭新宝盒", Color.green, new Color(1,1,1,1), "8000");
				Viewer.HunterType.spriteName = "qinglong";
				break;
			case "3":
				setBottomInfo("荣耀宝盒", Color.cyan, new Color(1,1,1,1), "12000");
				Viewer.HunterType.spriteName = "tianlang";
				break;
			case "4":
				setBottomInfo("辉煌宝盒", new Color(1,0,0.89f,1), new Color(1,0,0.89f,1), "20000");
				break;
			case "5":
				setBottomInfo("逆天宝盒", Color.red, new Color(1,0,0,1), "30000");
				break;
		}
		// Box ids are 1-based, Boxs indices 0-based, so id "3" centres Boxs[2].
		StartCoroutine(setBoxShow(int.Parse(hunterSoulId)-1));
	}
	
	public void setTopInfo() {
		JSONNode userInfo = _root.UserInfo;
		Viewer.FightPoint.text = userInfo["strength"];
		Viewer.Silver.text = userInfo["copper"];
		Viewer.Coin.text = userInfo["gold"];		
		golds = userInfo["gold"].AsInt;
	}
	
	public void setBottomInfo(string typeName, Color typeNameColor, Color typeColor, string copper) {
		Viewer.HunterTypeName.text = typeName;
		Viewer.HunterTypeName.color = typeNameColor;
		Viewer.HunterType.color = typeColor;
		// The label and costCopper both use ten times the passed price string.
		Viewer.HunterCostCopper.text = (int.Parse(copper) * 10).ToString();
		costCopper = int.Parse(copper) * 10;
	}
	
	IEnumerator setBoxShow(int _index) {
		// The hunt button stays unclickable while the boxes move; every path below re-enables it
		// at its end.
		Viewer.HunterSoulBtn.GetComponent<Transform>().GetComponent<BoxCollider>().enabled = false;
		if (firstCome == 0) {
			// Layout rule: the chosen box sits at the origin at full scale, and the others sit at
			// half scale, 192 from the centre for the nearest and 115.5 further per step. For
			// _index 2: Boxs[1] at -192, Boxs[0] at -307.5, Boxs[3] at 192, Boxs[4] at 307.5.
			for (int i = 0; i < 5; i++) {
				if (i == _index) {
					Viewer.Boxs[i].localPosition = Vector3.zero;
					Viewer.Boxs[i].localScale = Vector3.one;
				} else if (i < _index) {
					Viewer.Boxs[i].localPosition = new Vector3(-192 - 115.5f * (_index - i -1), 0, 0);
					Viewer.Boxs[i].localScale = new Vector3(0.5f, 0.5f, 0.5f);
				} else if (i > _index) {
					Viewer.Boxs[i].localPosition = new Vector3(192 + 115.5f * (i - _index - 1), 0, 0);
					Viewer.Boxs[i].localScale = new Vector3(0.5f, 0.5f, 0.5f);
				}
			}
			Viewer.HunterSoulBtn.GetComponent<Transform>().GetComponent<BoxCollider>().enabled = true;
			firstCome ++;
		} else {
			(Viewer.Boxs[_index].GetComponent("TweenPosition") as TweenPosition).from = Viewer.Boxs[_index].localPosition;
			(Viewer.Boxs[_index].GetComponent("TweenPosition") as TweenPosition).to = Vector3.zero;
			(Viewer.Boxs[_index].GetComponent("TweenScale") as TweenScale).from = Viewer.Boxs[_index].localScale;
			(Viewer.Boxs[_index].GetComponent("TweenScale") as TweenScale).to = Vector3.one;
			
			(Viewer.Boxs[_index].GetComponent("TweenScale") as TweenScale).enabled = true;
			(Viewer.Boxs[_index].GetComponent("TweenPosition") as TweenPosition).enabled = true;
			
			// Each tween starts from the box's current transform, so a box that is still mid-move
			// continues from where it is.
			for (int i = _index - 1; i >= 0; i--) {
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).from = Viewer.Boxs[i].localPosition;
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).to = new Vector3(-192 - 115.5f * (_index - i - 1), 0, 0);

				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).from = Viewer.Boxs[i].localScale;
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).to = new Vector3(0.5f, 0.5f, 0.5f);
				
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).enabled = true;
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).enabled = true;
			}
			for (int i = _index + 1; i < 5; i++) {
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).from = Viewer.Boxs[i].localPosition;
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).to = new Vector3(192 + 115.5f * (i - _index - 1), 0, 0);

				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).from = Viewer.Boxs[i].localScale;
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).to = new Vector3(0.5f, 0.5f, 0.5f);
				
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).enabled = true;
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).enabled = true;
			}
			
			// The tweens are given 0.6 s; after that they are disabled and reset, and every box is
			// snapped to its exact layout position so that tween drift does not build up.
			yield return new WaitForSeconds(0.6f);
			for (int i = 0; i < 5; i++) {
				
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).enabled = false;
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).enabled = false;
				
				(Viewer.Boxs[i].GetComponent("TweenPosition") as TweenPosition).ResetToBeginning();
				(Viewer.Boxs[i].GetComponent("TweenScale") as TweenScale).ResetToBeginning();
				
				if (i == _index) {
					Viewer.Boxs[i].localPosition = Vector3.zero;
					Viewer.Boxs[i].localScale = Vector3.one;
				} else if (i < _index) {
					Viewer.Boxs[i].localPosition = new Vector3(-192 - 115.5f * (_index - i -1), 0, 0);
					Viewer.Boxs[i].localScale = new Vector3(0.5f, 0.5f, 0.5f);
				} else if (i > _index) {
					Viewer.Boxs[i].localPosition = new Vector3(192 + 115.5f * (i - _index - 1), 0, 0);
					Viewer.Boxs[i].localScale = new Vector3(0.5f, 0.5f, 0.5f);
				}
			}
			// After a single dragon call the button comes back at once; after a hunt it waits
			// another 1.4 s, two seconds in all, matching the effect wait in addSoulItem.
			if (CallDragonClick == 1) {
				Viewer.HunterSoulBtn.GetComponent<Transform>().GetComponent<BoxCollider>().enabled = true;
				CallDragonClick = 0;
			} else {
				yield return new WaitForSeconds(1.4f);
				Viewer.HunterSoulBtn.GetComponent<Transform>().GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
	
	public void setFightSoulListInfo() {
		List<Goods> warSoulList = _root.BagDataInc.getWarSoul();
		int warSoulListLength = warSoulList.Count;
		haveNum = warSoulListLength;
		// Goods with a non-empty description are dropped; i is stepped back so the element that
		// shifts into slot i is checked too. haveNum was taken before this filter.
		for (int i = 0; i < warSoulListLength; i++) {
			Goods go = warSoulList[i];
			if (go.getDes() != null && go.getDes() != string.Empty) {
				warSoulList.Remove(go);
				i--;
				warSoulListLength--;
			}
		}
		// Grid items already built are counted so that only souls past that count are
		// instantiated.
		int soulItemCountT = soulItemT.Count;
		Transform tempMc;
		Transform Parentt = Viewer.FightSoulGrid.transform;
		for (int i = 0; i < warSoulListLength; i++) {
			if (i < soulItemCountT) {
				return;
			} else {
				Goods goods = warSoulList[i];
				tempMc = Instantiate(Viewer.FightSoulItem) as Transform;
				tempMc.name = "item" + i;
				tempMc.parent = Parentt;
				tempMc.localPosition = Vector3.zero;
				tempMc.localScale = Vector3.one;
				soulItemT.Add(tempMc);
				C_Soul tempSoul = new C_Soul();
				tempSoul.Build(tempMc.gameObject, this.transform);
				tempSoul.Modeler.setInfo(goods, 0, tempSoul);
			}
		}
		Viewer.FightSoulGrid.Reposition();
		// The scroll offset puts the last item's y at -y + 31 (104 - 73), the same target
		// addSoulItem moves to.
		itemNumAdd = warSoulListLength;
		if (itemNumAdd > 10) {
			Viewer.SoulListScrollView.transform.localPosition = new Vector3(0, -soulItemT[itemNumAdd - 1].localPosition.y + 104 - 73, 0);
		}
	}
	
	private IEnumerator addSoulItem(int _i) {
		int i = _i;
		Vector3 lastSoulV;
		// With an empty grid the effect is placed as if the last item sat at (119, -77).
		if (itemNumAdd == 0) {
			lastSoulV = new Vector3(119, -77, 0);
		} else {
			lastSoulV = soulItemT[itemNumAdd - 1].localPosition;
		}
		if (itemNumAdd >= 10) {
			Vector3 nowPosition = Viewer.SoulListScrollView.transform.localPosition;
			float movex = -nowPosition.x;
    		float movey = -soulItemT[itemNumAdd - 1].localPosition.y + 104 - 73 - nowPosition.y;
    		float movez = 0;
    		// MoveRelative takes a delta, so subtracting the current position makes the net result
    		// the same absolute target used in setFightSoulListInfo.
    		Viewer.SoulListScrollView.MoveRelative(new Vector3(movex, movey, movez));
			if (itemNumAdd % 5 == 0) {
				Viewer.SoulListScrollView.MoveRelative(new Vector3(0, 120, 0));
			}
		}
		// The effect goes one 120 step right of the last item, shifted by -239 and +77. When the
		// count is a multiple of five it instead goes 480 left and 120 down, four steps back and
		// one row lower; e.g. with no items, (119, -77) gives (-600, -120).
		Viewer.Effect.localPosition = new Vector3(lastSoulV.x + 120 - 239, lastSoulV.y + 77, 0);
		if (itemNumAdd % 5 == 0) {
			Viewer.Effect.localPosition = new Vector3(lastSoulV.x - 480 - 239, lastSoulV.y - 120 + 77, 0);
		}
		Viewer.Effect.active = true;
		yield return new WaitForSeconds(2);
		Viewer.Effect.active = false;
		Transform itemParent = Viewer.FightSoulGrid.transform;
		
		// _i indexes addSoulId, which by then holds this reward's id because the handler appended
		// it before starting the coroutine.
		Goods soulItem = _root.BagDataInc.getGoodsById(addSoulId[i]);
		Transform tempMc = Instantiate(Viewer.FightSoulItem) as Transform;
		tempMc.name = "item" + itemNumAdd;
		tempMc.parent = itemParent;
		tempMc.localPosition = Vector3.zero;
		tempMc.localScale = Vector3.one;
		soulItemT.Add(tempMc);
		C_Soul soul = new C_Soul();
		soul.Build(tempMc.gameObject, this.transform);
		soul.Modeler.setInfo(soulItem, 0, soul);
		Viewer.FightSoulGrid.Reposition();
		Viewer.SoulListScrollView.UpdatePosition();
		// Both counters grow only after the item exists, so the next coroutine's position and name
		// build on it.
		itemNumAdd ++;
		haveNum ++;
	}
	
	public void Php_24_1(EventData e) {
    }
	
	public void Php_24_3(EventData e) {
		// The bag is updated from itemlist before the loop, which then looks each new id up in the
		// bag for its name and stars.
		JSONNode responseData = (e.Data as JSONNode)["content"];
		hunterSoulId = responseData["next_huntsoul_id"];
		setBottom();
		_root.RefreshPurse(responseData["purse"]);
		// UserInfo keeps the new box id so that GetHunterSoulId shows the same box after switching
		// tabs.
		_root.UserInfo["huntsoul_id"] = hunterSoulId;
		setTopInfo();
		JSONArray itemList = responseData["rewards"]["itemlist"] as JSONArray;
		_root.BagDataInc.analyseArrayDatas(itemList);
		string getSoulDes = string.Empty;
		int getSoulStar = 0;
		for (int i = 0; i < itemList.Count; i++) {
			// addSoulId only grows. Each id takes a new slot at the end, so earlier batches keep
			// their slots while their coroutines wait.
			addSoulId.Add(responseData["rewards"]["itemlist"][i]["id"].AsInt);
			int slot = addSoulId.Count - 1;
			StartCoroutine(addSoulItem(slot));
			getSoulDes = _root.BagDataInc.getGoodsById(addSoulId[slot]).getName();
			getSoulStar = _root.BagDataInc.getGoodsById(addSoulId[slot]).getStars();
			// Star counts pick an NGUI colour tag; names with stars outside 1 to 5 stay plain.
			// Each name is added to the getSoulDes field with a newline, except after the last
			// one.
			if (getSoulStar == 1 || getSoulStar == 2) {
				getSoulDes = "[ffffff]" + getSoulDes + "[ffffff]";
			} else if (getSoulStar == 3) {
				getSoulDes = "[00ff00]" + getSoulDes + "[00ff00]";
			} else if (getSoulStar == 4) {
				getSoulDes = "[00ffff]" + getSoulDes + "[00ffff]";
			} else if (getSoulStar == 5) {
				getSoulDes = "[ff00ff]" + getSoulDes + "[ff00ff]";
			}
			if (i == itemList.Count - 1) {
				this.getSoulDes += getSoulDes;
			} else {
				this.getSoulDes += getSoulDes + "\n";
			}
		}
		SceneConfig.instance().show_systemTips("恭喜您获得战魂：\n" + this.getSoulDes);
		// The field collects one response's names and is cleared after the tip, so the next
		// response starts empty.
		this.getSoulDes = string.Empty;
    }
	
	public void Php_24_3_error(EventData e) {
    }
	
	public void Php_24_4(EventData e) {
		JSONNode responseData = (e.Data as JSONNode)["content"];
		// Any value other than 10 is taken as a single call, including the initial 0.
		if (callDragonNum != 10) {
			_root.RefreshPurse(responseData["purse"]);
			setTopInfo();
			// itemlist is parsed into the bag only when its string form is not "null".
			string s = responseData["itemlist"];
			if (s != "null") {
				_root.BagDataInc.analyseArrayDatas(responseData["itemlist"] as JSONArray);
			}
			if (responseData != null) {
				// The id from next_huntsoul_id is stored one lower here, unlike the hunt and
				// ten-time paths, which store it as received.
				hunterSoulId = (int.Parse(responseData["next_huntsoul_id"])-1).ToString();
				_root.UserInfo["huntsoul_id"] = hunterSoulId;
				// Set before setBottom so that the coroutine it starts sees the flag and
				// re-enables the button without the extra wait.
				CallDragonClick = 1;
				setBottom();
			}
		} else {
			hunterSoulId = responseData["next_huntsoul_id"];
			setBottom();
			_root.RefreshPurse(responseData["purse"]);
			_root.UserInfo["huntsoul_id"] = hunterSoulId;
			setTopInfo();
			JSONArray itemList = responseData["rewards"]["itemlist"] as JSONArray;
			_root.BagDataInc.analyseArrayDatas(itemList);
			string getSoulDes = string.Empty;
			int getSoulStar = 0;
			for (int i = 0; i < itemList.Count; i++) {
				addSoulId.Add(responseData["rewards"]["itemlist"][i]["id"].AsInt);
				int slot = addSoulId.Count - 1;
				StartCoroutine(addSoulItem(slot));
				getSoulDes = _root.BagDataInc.getGoodsById(addSoulId[slot]).getName();
				getSoulStar = _root.BagDataInc.getGoodsById(addSoulId[slot]).getStars();
				if (getSoulStar == 1 || getSoulStar == 2) {
					getSoulDes = "[ffffff]" + getSoulDes + "[ffffff]";
				} else if (getSoulStar == 3) {
					getSoulDes = "[00ff00]" + getSoulDes + "[00ff00]";
				} else if (getSoulStar == 4) {
					getSoulDes = "[00ffff]" + getSoulDes + "[00ffff]";
				} else if (getSoulStar == 5) {
					getSoulDes = "[ff00ff]" + getSoulDes + "[ff00ff]";
				}
				if (i == itemList.Count - 1) {
					this.getSoulDes += getSoulDes;
				} else {
					this.getSoulDes += getSoulDes + "\n";
				}
			}
			SceneConfig.instance().show_systemTips("恭喜您获得战魂：\n" + this.getSoulDes);
			this.getSoulDes = string.Empty;
			// Reset here and in Php_24_4_error so that a later single call takes the other branch.
			callDragonNum = 1;
		}
    }
	
	public void Php_24_4_error(EventData e) {
		// Only the flag is reset; labels and box stay as they were.
		callDragonNum = 1;
    }
	
	public void on_HunterSoulBtn_click(EventData e) {
		num = 1;
		// One hunt needs haveNum below 150; otherwise the bag-full tip is shown and nothing is
		// sent.
		if (haveNum < 150) {
			// Compares the stored ten-times price with the copper in UserInfo, which setTopInfo
			// shows.
			if (costCopper > _root.UserInfo["copper"].AsDouble) {
				SceneConfig.instance().show_systemTips("金币不足");
			} else {
				HunterSoulClickRequest();
			}
		} else {
			SceneConfig.instance().show_systemTips("徽章背包已满");
		}
	}
	
	public void on_QuickHuntSoul_click(EventData e) {
		Viewer.QuickHunt.active = true;
	}
	
	public void on_CallDragonBall_click(EventData e) {
		// ShenLLNum ends as the count of the last entry in this list, or 0 if it is empty; the
		// label is written only when the list has entries.
		List<Goods> shenLongLingList = _root.BagDataInc.getGoodsByItemId(60011);
		if (shenLongLingList.Count == 0) {
			ShenLLNum = 0;
		}
		for (int i = 0; i < shenLongLingList.Count; i++) {
			Goods goods = shenLongLingList[i];
			ShenLLNum = goods.getCount();
			Viewer.ShenlonglingNum.text = ShenLLNum.ToString();
		}
		Viewer.CallDragon.active = true;
	}
	
	public void on_CallOneTime_click(EventData e) {
		// Single calls are allowed only for box ids 1 to 3; it needs at least one of ShenLLNum ≥ 1
		// or golds ≥ 50, and callDragonNum is left unchanged.
		if (int.Parse(hunterSoulId) <= 3) {
			if (ShenLLNum < 1 && golds < 50) {
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			Viewer.CallDragon.active = false;
			
			
			CallDragonRequest();
		} else {
			SceneConfig.instance().show_systemTips("当前场景，不可召唤神龙！");
			Viewer.CallDragon.active = false;
		}
	}
	
	public void on_CallTenTimes_click(EventData e) {
		// The call passes if either ShenLLNum reaches 10 or golds reaches 500; golds is refreshed
		// by setTopInfo.
		if (ShenLLNum < 10 && golds < 500)
		{
			SceneConfig.instance().show_systemTips("钻石不足！");
			return;
		}
		// haveNum above 140 is refused because ten more souls would exceed 150, e.g. 141 + 10 =
		// 151.
		if (haveNum > 140) {
			SceneConfig.instance().show_systemTips("开启10次辉煌宝箱后徽章背包将满");
			Viewer.CallDragon.active = false;
			return;
		}
		// Must be set before the request, since both CallDragonRequest and Php_24_4 branch on it.
		callDragonNum = 10;
		Viewer.CallDragon.active = false;
		CallDragonRequest();
	}
	
	public void on_QuickHuntTenTimes_click(EventData e) {
		if (haveNum > 140) {
			SceneConfig.instance().show_systemTips("快速抽取10次后徽章背包将满");
			Viewer.QuickHunt.active = false;
			return;
		}
		Viewer.QuickHunt.active = false;
		num = 10;
		HunterSoulClickRequest();
	}
	
	public void on_QuickHuntFiftyTimes_click(EventData e) {
		// The fifty-time hunt is refused only when both VIP is below 5 and level is below 70;
		// meeting either one is enough.
		if (_root.UserInfo["vip"].AsInt < 5 && _root.UserInfo["level"].AsInt < 70) {
			SceneConfig.instance().show_systemTips("等级不足，无法抽取50次");
			Viewer.QuickHunt.active = false;
			return;
		}
		// The 100 limit keeps haveNum + 50 within the 150 capacity.
		if (haveNum > 100) {
            SceneConfig.instance().show_systemTips("快速抽取50次后徽章背包将满");
			Viewer.QuickHunt.active = false;
            return;
        }
		Viewer.QuickHunt.active = false;
		num = 50;
		HunterSoulClickRequest();
	}
	
	public void on_CloseQuickHuntSoul_click(EventData e) {
		Viewer.QuickHunt.active = false;
	}
	
	public void on_CloseCallDragonBall_click(EventData e) {
		Viewer.CallDragon.active = false;
	}
	
	public void on_EquipFightSoul_click(EventData e) {
		// The Squad control is added before GameObject.Find looks up C_Squad and switches it to
		// the souls view.
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Squad"]);
		(GameObject.Find("C_Squad").GetComponent<M_Squad>() as M_Squad).changeToSoulsView();
	}
	
	public void on_FightSoulIntroduction_click(EventData e) {
		C_FightSoulIntroduce controler = new C_FightSoulIntroduce();
        _root.MVCManagerInc.add_control("C_FightSoulIntroduce", controler);
	}
	
	public void on_ChooseHuntSoul_click(EventData e) {
		Viewer.SelectSoul[0].active = true;
		Viewer.SelectSoul[1].active = true;
		Viewer.SelectSoul[2].active = false;
		Viewer.SelectSoul[3].active = false;
		Viewer.Fight.active = false;
		Viewer.Hunt.active = true;
		// Resetting firstCome makes setBoxShow lay out the boxes directly instead of tweening when
		// this tab is shown again.
		firstCome = 0;
		GetHunterSoulId();
	}
	
	public void on_ChooseFightSoul_click(EventData e) {
		Viewer.SelectSoul[0].active = false;
		Viewer.SelectSoul[1].active = false;
		Viewer.SelectSoul[2].active = true;
		Viewer.SelectSoul[3].active = true;
		Viewer.Hunt.active = false;
		Viewer.Fight.active = true;
		fightSoulListInit();
	}
	
	public void fightSoulListInit() {
		List<Goods> warSoulList = _root.BagDataInc.getWarSoul();
		int warSoulListLength = warSoulList.Count;
		int soulItemCountC = soulItemC.Count;
		// The first soulItemC.Count slots reuse their controllers with new goods; only later
		// indices get new instances.
		for (int i = 0; i < warSoulListLength; i++) {
			if (i < soulItemCountC) {
				Goods goods = warSoulList[i];
				C_SoulItem soulItemControl = soulItemC[i];
				soulItemControl.Modeler.setInfo(goods);
			} else {
				Goods goods = warSoulList[i];
				Transform tempMc = Instantiate(Viewer.FightSoulList) as Transform;
				tempMc.name = "item" + i;
				tempMc.parent = Viewer.FightSoulListGrid.transform;
				tempMc.localPosition = Vector3.zero;
				tempMc.localScale = Vector3.one;
				C_SoulItem tempSoulItem = new C_SoulItem();
				soulItemC.Add(tempSoulItem);
				tempSoulItem.Build(tempMc.gameObject, this.transform);
				tempSoulItem.Modeler.setInfo(goods);
			}
		}
		Viewer.FightSoulListGrid.Reposition();
		// The label shows the full war-soul count out of the 150 capacity that the click handlers
		// enforce.
		Viewer.BagContent.text = warSoulList.Count + "/150";
	}
	
	public void changeToHuntSoul() {
		// Shows the fight-soul tab, the same state on_ChooseFightSoul_click sets, and rebuilds its
		// list.
		Viewer.SelectSoul[0].active = false;
		Viewer.SelectSoul[1].active = false;
		Viewer.SelectSoul[2].active = true;
		Viewer.SelectSoul[3].active = true;
		Viewer.Hunt.active = false;
		Viewer.Fight.active = true;
		fightSoulListInit();
	}
}
