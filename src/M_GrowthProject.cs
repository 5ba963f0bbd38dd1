/*
 * Growth plan screen model. Every request uses code "38-17": data.type "1" loads the list, "2"
 * buys the plan, and "3" claims the reward at an index. Php_38_17 handles each reply by
 * content.tag. Tag 1 builds the item rows, 2 only updates the purse and bought state, and 3
 * refreshes row statuses and opens a reward window. A row's claim button goes through
 * MVCManagerInc to RecieveReward on "C_GrowthProject".
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;
public class M_GrowthProject : ModelBase
{
	public C_GrowthProject Controler;
	public V_GrowthProject Viewer;
	/// <summary>
	/// Row controllers in server order. refreshItemList pairs entry i with growthlist[i].
	/// </summary>
	ArrayList itemList=new ArrayList();
	private string _tag;
	/// <summary>
	/// Row transforms kept in creation order for the slide-in tween.
	/// </summary>
	private List<Transform> itemTransformList=new List<Transform>(); 
	TipPanel tipPanel;
	/// <summary>
	/// Bought state is compared as the string "true"; any other value counts as not bought.
	/// </summary>
	private string isBuy;
	public M_GrowthProject()
	{
		
	}
	public void init()
	{
		EventCenter.instance().asyn_add(this, "Php_38_17");
		Viewer.RechargeBtn.onClick.Add(new EventDelegate(this, "recharge_on_click", new EventData(this)));
		Viewer.BuyBtn.onClick.Add(new EventDelegate(this, "buy_on_click", new EventData(this)));
		// The request is sent after the reply handler is registered, so the answer is not missed.
		sendMessage();
	}
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_38_17");
	}
	private void sendMessage()
	{
		JSONNode jsonNode=new JSONClass();
		jsonNode["code"]="38-17";
		jsonNode["data"]["type"]="1";
		_root.NetProxyInc.send_to_socket_php(jsonNode, true);
	}
	private void  Php_38_17 (EventData e)
	{
		JSONNode data=new JSONClass();
		data=e.Data as JSONNode;
		_tag=data["content"]["tag"];
		isBuy=data["content"]["isbuy"];
		// Once bought, the buy button loses its collider and changes sprite, and the sibling label
		// "text1" shows the bought text.
		if (isBuy=="true")
		{
			Viewer.BuyBtn.transform.parent.Find("text1").GetComponent<UILabel>().text="已购买";
			Viewer.BuyBtn.GetComponent<BoxCollider>().enabled=false;
			Viewer.BuyBtn.GetComponent<UISprite>().spriteName="bt_002";
		}
		//刷新钻石
		JSONArray jsonArray=new JSONArray();
		// The purse is refreshed on every reply, whatever the tag.
		JSONNode purse=data["content"]["purse"];
		_root.RefreshPurse(purse);
		jsonArray=data["content"]["growthlist"] as JSONArray;
		Debug.Log(string.Empty);
		switch (_tag)
		{
		case "1":
			setItemList(jsonArray);
			break;
		// Tag 2 changes nothing else; the bought state and purse were already updated above.
		case "2":
			
			break;
		// Tag 3 updates the row statuses, then builds a reward window from content.rewards under
		// the viewer, at the origin with unit scale.
		case "3":
			refreshItemList(jsonArray);
			RewardData reward=new RewardData();
			JSONNode jsonObject=data["content"]["rewards"];
			reward.init(_root, jsonObject);
			Transform mc=Instantiate(Viewer.RewardMC) as Transform;
			mc.parent=Viewer.transform;
			mc.localPosition=Vector3.zero;
			mc.localScale=Vector3.one;
			C_RewardWindow rewardWindow=new C_RewardWindow();
			_root.MVCManagerInc.add_control("C_RewardWindow", rewardWindow);
			rewardWindow.Build(mc.gameObject, this.transform);
			rewardWindow.Modeler.setInfo(reward);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Creates one row per entry, named "0", "1" and so on, and passes it the isBuy value read
	/// earlier from the same reply. The grid is laid out and the scroll reset before the tween
	/// starts.
	/// </summary>
	private void setItemList(JSONArray jsonArray)
	{
		for(int i=0;i<jsonArray.Count;i++)
		{
			JSONNode jsonNode=new JSONClass();
			jsonNode=jsonArray[i];
			string level=jsonNode["level"];
			string count=jsonNode["gold"];
			string status=jsonNode["candraw"];
			Transform itemPrefab=Instantiate(Viewer.Item) as Transform;
			itemTransformList.Add(itemPrefab);
			itemPrefab.parent=Viewer.Grid.transform;
			itemPrefab.localScale=Vector3.one;
			itemPrefab.gameObject.name=i.ToString();
			C_GrowthProjectItem growthProjectItem=new C_GrowthProjectItem();
			_root.MVCManagerInc.add_control("C_GrowthProjectItem", growthProjectItem);
			growthProjectItem.Build(itemPrefab.gameObject, this.transform);
			growthProjectItem.Modeler.setInfo(level,count,status,i,isBuy);
			itemList.Add(growthProjectItem);
		}
		Viewer.Grid.Reposition();
		Viewer.ScrollView.ResetPosition();
		StartCoroutine(setItemTweeenPosition());
	}
	/// <summary>
	/// Slides rows to x 615, keeping their y, with one new row starting every 0.15 s. Five rows
	/// finish at about 0.75 s.
	/// </summary>
	private IEnumerator setItemTweeenPosition()
	{
		for(int i=0;i<itemTransformList.Count;i++)
		{
			TweenPosition.Begin(itemTransformList[i].gameObject, 0.15f, new Vector3(615,itemTransformList[i].localPosition.y, 0));
			yield return new WaitForSeconds(0.15f);
		}
	}
	/// <summary>
	/// Loops over the existing rows, so growthlist must have at least as many entries as itemList.
	/// </summary>
	private void refreshItemList(JSONArray jsonArray)
	{
		for (int i=0;i<itemList.Count;i++)
		{
			C_GrowthProjectItem item=itemList[i] as C_GrowthProjectItem;
			JSONNode jsonNode=jsonArray[i];
			string status=jsonNode["candraw"];
			item.Modeler.refreshButton(status);
		}
	}
	public void RecieveReward(string index)
	{
		JSONNode jsonNode=new JSONClass();
		jsonNode["code"]="38-17";
		jsonNode["data"]["type"]="3";
		jsonNode["data"]["index"]=index;
		_root.NetProxyInc.send_to_socket_php(jsonNode, true);
	}
	
	/// <summary>
	/// Instantiates the confirm dialog under the NGUI root at the origin with unit scale.
	/// </summary>
	TipPanel showTipPanel()
	{
		Transform panel =Instantiate(Viewer.TipPanel) as Transform;
		panel.parent=SceneConfig.instance().NGUIRoot;
		panel.localPosition=Vector3.zero;
		panel.localScale=Vector3.one;
		return panel.GetComponent<TipPanel>();
	}
	void recharge_on_click()
	{
		SceneConfig.instance().show_systemTips("功能暂未开放！");
	}
	/// <summary>
	/// Confirm sends the buy request but leaves the panel open. Cancel and close both go through
	/// cancel_on_click.
	/// </summary>
	void buy_on_click()
	{
		tipPanel=showTipPanel();
		string str="确定花费1000钻石购买成长计划？";
		tipPanel.init("提示",str);
		tipPanel.ConfirmBtn.onClick.Add(new EventDelegate(this, "confirm_on_click", new EventData(this, "confirm")));
		tipPanel.CancelBtn.onClick.Add(new EventDelegate(this, "cancel_on_click", new EventData(this, "cancel")));
		tipPanel.CloseBtn.onClick.Add(new EventDelegate(this, "cancel_on_click", new EventData(this, "cancel")));
	}
	void confirm_on_click(EventData e)
	{
		JSONNode jsonNode=new JSONClass();
		jsonNode["code"]="38-17";
		jsonNode["data"]["type"]="2";
		_root.NetProxyInc.send_to_socket_php(jsonNode, true);
	}
	/// <summary>
	/// Closes the panel and clears the field, so a later buy click creates a new one.
	/// </summary>
	void cancel_on_click(EventData e)
	{
		tipPanel.on_Close_Click(e);
		tipPanel=null;
	}
}
/// <summary>
/// One growth-plan row model. It shows the level and diamond amount, greys out the button when the
/// status is "false", and sends its index back to claim a reward.
/// </summary>
public class M_GrowthProjectItem :ModelBase
{
	public C_GrowthProjectItem Controler;
	public V_GrowthProjectItem Viewer;
	/// <summary>
	/// The row position as a string, sent back as data.index.
	/// </summary>
	public string _index;
	/// <summary>
	/// Computed only when the plan is bought, and decides whether a greyed row reads as claimed.
	/// </summary>
	private bool isReachLevel;
	public M_GrowthProjectItem()
	{
		
	}
	public void init()
	{
		Viewer.Button.onClick.Add(new EventDelegate(this, "recieve_on_click"));
	}
	/// <summary>
	/// Example: bought, user level 30, row level "20", status "false". The row greys out and reads
	/// claimed. When not bought, isReachLevel stays false, so a greyed row keeps its text.
	/// </summary>
	public void setInfo(string level,string count,string status,int index,string isBuy)
	{
		_index=index.ToString();
		Viewer.LevelText1.text=level+"级成长基金";
		Viewer.LevelText2.text="达到"+level+"级可领取"+count+"钻石";
		Viewer.Count.text=count;
		JSONNode userInfoJson=_root.UserInfo;
		if (isBuy=="true")
		{
			int nowLevel=userInfoJson["level"].AsInt;
			// int.Parse throws if the level is not an integer string.
			isReachLevel=nowLevel>=int.Parse(level)?true:false;
			if (status=="false")
			{
				refreshButton(status);
			}
		}
		else
		{
			refreshButton(status);
		}
	}
	void recieve_on_click()
	{
		_root.MVCManagerInc.send("C_GrowthProject", "RecieveReward",_index);	
	}
	/// <summary>
	/// Only "false" changes the row. Any other status leaves the button as it is and never
	/// re-enables it.
	/// </summary>
	public void refreshButton(string status)
	{
		if (status=="false")
		{
			Viewer.Gray.ChangeGrey();
			Viewer.Button.transform.GetComponent<BoxCollider>().enabled=false;
			//判断是否领取
			if (isReachLevel)
			{
				Viewer.ButtonText.text="已领取";
			}
		}
	}
	public void Destroy()
	{

	}
}
/// <summary>
/// Item, TipPanel and RewardMC are templates that are instantiated. Grid and ScrollView hold the
/// rows.
/// </summary>
public class V_GrowthProject :ViewBase
{
	public Transform Item;
	public UIGrid Grid;
	public UIScrollView ScrollView;
	public MVCEventTrigger RechargeBtn;
	public MVCEventTrigger BuyBtn;
	public Transform TipPanel;
	public Transform RewardMC;

}
/// <summary>
/// Widgets of one row. Gray greys the row out when it cannot be claimed.
/// </summary>
public class V_GrowthProjectItem :ViewBase
{
	public UILabel LevelText1;
		public UILabel LevelText2;
	public UILabel Count;
	public MVCEventTrigger Button;
	public UILabel ButtonText;
	public GrayColor Gray;
}
