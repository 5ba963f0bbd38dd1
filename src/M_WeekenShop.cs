/*
 * Runs the weekend shop screen. init hooks the preview, refresh and reward buttons, registers
 * Php_38_8 and requests the shop state with type 1. Each 38-8 reply reports whether the shop is
 * open. When it is closed, the reply fills a display list and starts a countdown. When it is open,
 * the reply's tag either builds the buy and preview lists, updates remaining purchases and shows
 * the reward panel, or rebuilds the buy list. Buy rows report purchases back through
 * setRewardInfo.
 */
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class M_WeekenShop:ModelBase
{
	public V_WeekenShop Viewer;
	public C_WeekenShop Controler;
	/// <summary>
	/// Remaining seconds, counted down once per second by TimerCount.
	/// </summary>
	private int coolTime;
	private string status;
	private int tag;
	/// <summary>
	/// Holds only the buy row controllers made by setBuyItemList; tag 2 updates them and
	/// destroyItemList clears them.
	/// </summary>
	private ArrayList itemList = new ArrayList ();

	public M_WeekenShop ()
	{
	}

	public void init ()
	{
		EventCenter.instance ().asyn_add (this, "Php_38_8");
		Viewer.PreviewBtn.onClick.Add (new EventDelegate (this, "open_preview", new EventData (this, null)));
		Viewer.PreviewPanelCloseBtn.onClick.Add (new EventDelegate (this, "close_preview", new EventData (this, null)));
		Viewer.RefreshBtn.onClick.Add (new EventDelegate (this, "refresh_click", new EventData (this, null)));
		Viewer.RewardCloseBtn.onClick.Add (new EventDelegate (this, "close_reward", new EventData (this, null)));
		Viewer.RewardConfirmBtn.onClick.Add (new EventDelegate (this, "close_reward", new EventData (this, null)));
		sendPhpMessage ();
	}

	private void sendPhpMessage ()
	{
		JSONNode data = new JSONClass ();
		data ["code"] = "38-8";
		// The same 38-8 code carries type 1 for the initial load, type 2 with an index from a buy
		// row, and type 3 from refresh_click.
		data ["data"] ["type"] = "1";
		_root.NetProxyInc.send_to_socket_php (data, true);
	}

	private void Php_38_8 (EventData e)
	{
		JSONNode data = new JSONClass ();
		JSONArray jsonArray = new JSONArray ();
		data = e.Data as JSONNode;
		jsonArray = data ["content"] ["weekendshoplist"] as JSONArray;
		// int.Parse throws if tag or remaintime is not numeric, and then nothing below runs.
		tag = int.Parse (data ["content"] ["tag"]);
		status = data ["content"] ["status"];
		coolTime = int.Parse (data ["content"] ["remaintime"]);
		if (status == "true") {
			Viewer.ChangeTimes.text = data ["content"] ["residue"];
			Viewer.RefreshTimes.text = data ["content"] ["itemcounts"];
			Viewer.JadesoulCount.text = data ["content"] ["purse"] ["jadesoul"];
			// Tag 1 starts the countdown and fills both the buy grid and the preview grid. Tag 2
			// updates existing rows and shows the reward panel. Tag 3 replaces the buy rows.
			switch (tag) {
			case 1:
				InvokeRepeating ("TimerCount", 0f, 1f);
				setBuyItemList (jsonArray);
				setPreviewItemList (jsonArray);
				break;
			case 2:
				// Rows are matched to the array by position, so the reply must list items in the
				// order the rows were built.
				for (int i = 0; i < itemList.Count; i++) {
					C_WeekenShopBuyItem itemControler = itemList [i] as C_WeekenShopBuyItem;
					JSONNode info = jsonArray [i];
					int max = int.Parse (info ["max"]);
					itemControler.Modeler.refreshMax (max);
				}
				// The panel's text was already filled by setRewardInfo when the buy row was
				// clicked.
				Viewer.RewardPanel.SetActive (true);
				break;
			case 3:
				destroyItemList ();
				setBuyItemList (jsonArray);
				break;
			}
			Viewer.HasOpenPanel.SetActive (true);
			Viewer.NotOpenPanel.SetActive (false);
		} else {
			// The closed shop shows its items in Grid1, and TimerCount then writes to CoolTime1
			// because status is not "true".
			setItemList (jsonArray);
			Viewer.HasOpenPanel.SetActive (false);
			Viewer.NotOpenPanel.SetActive (true);
			// With zero initial delay, the first tick shows the time immediately.
			InvokeRepeating ("TimerCount", 0f, 1f);
		}
	}

	private void open_preview ()
	{
		Viewer.PreviewPanel.SetActive (true);
	}

	private void close_preview ()
	{
		Viewer.PreviewPanel.SetActive (false);
	}

	private void refresh_click ()
	{
		JSONNode data = new JSONClass ();
		data ["code"] = "38-8";
		data ["data"] ["type"] = "3";
		_root.NetProxyInc.send_to_socket_php (data, true);
	}

	#region 填充表格
	/// <summary>
	/// Fills Grid1 with display-only cells for the closed-shop view. The grid is repositioned and
	/// its scroll view reset once all cells exist.
	/// </summary>
	private void setItemList (JSONArray _jsonArray)
	{
		for (int i=0; i<_jsonArray.Count; i++) {
			Transform item = Instantiate (Viewer.Item1) as Transform;
			item.parent = Viewer.Grid1.transform;
			item.localScale = Vector3.one;
			C_WeekenShopItem controler = new C_WeekenShopItem ();
			_root.MVCManagerInc.add_control ("C_WeekenShopItem", controler);
			controler.Build (item.gameObject, transform);
			JSONNode data = new JSONClass ();
			data = _jsonArray [i];
			string id = data ["id"];
			string count = data ["count"];
			controler.Modeler.setItemInfo (id, count);
		}
		Viewer.Grid1.Reposition ();
		Viewer.ScrollView1.ResetPosition ();
	}

	/// <summary>
	/// Builds one buy row per entry in Grid2 and keeps each controller in itemList. The row's
	/// position is passed as its index, and the row sends that index back when bought.
	/// </summary>
	private void setBuyItemList (JSONArray _jsonArray)
	{
		for (int i=0; i<_jsonArray.Count; i++) {
			Transform item = Instantiate (Viewer.Item2) as Transform;
			item.parent = Viewer.Grid2.transform;
			item.localScale = Vector3.one;
			C_WeekenShopBuyItem controler = new C_WeekenShopBuyItem ();
			_root.MVCManagerInc.add_control ("C_WeekenShopBuyItem", controler);
			controler.Build (item.gameObject, transform);
			JSONNode data = new JSONClass ();
			data = _jsonArray [i];
			string id = data ["id"];
			string max = data ["max"];
			string needCost = data ["needcost"];
			string type = data ["resourcetype"];
			string count = data ["count"];
			string index = i.ToString ();
			controler.Modeler.setItemInfo (id, needCost, max, type, count, index);
			itemList.Add (controler);
		}
		Viewer.Grid2.Reposition ();
		Viewer.ScrollView2.ResetPosition ();
	}

	/// <summary>
	/// Same as setItemList but targets the preview grid, so the preview panel lists the same items
	/// as the buy rows.
	/// </summary>
	private void setPreviewItemList (JSONArray _jsonArray)
	{
		for (int i=0; i<_jsonArray.Count; i++) {
			Transform item = Instantiate (Viewer.Item1) as Transform;
			item.parent = Viewer.PreviewGrid.transform;
			item.localScale = Vector3.one;
			C_WeekenShopItem controler = new C_WeekenShopItem ();
			_root.MVCManagerInc.add_control ("C_WeekenShopItem", controler);
			controler.Build (item.gameObject, transform);
			JSONNode data = new JSONClass ();
			data = _jsonArray [i];
			string id = data ["id"];
			string count = data ["count"];
			controler.Modeler.setItemInfo (id, count);
		}
		Viewer.PreviewGrid.Reposition ();
		Viewer.PreviewScrollView.ResetPosition ();
	}

	#endregion

	/// <summary>
	/// Called every second through InvokeRepeating. For example, coolTime 3 shows 3, 2 and 1 on
	/// successive ticks, and the fourth tick cancels every invoke on this behaviour. The label used
	/// depends on whether status is "false".
	/// </summary>
	private void TimerCount ()
	{
		if (coolTime <= 0) {
			CancelInvoke ();
		} else {
			if (status == "false") {
				Viewer.CoolTime1.text = StringUtil.getFormatTime (coolTime);
			} else {
				Viewer.CoolTime2.text = StringUtil.getFormatTime (coolTime);
			}
			coolTime--;
		}
	}

	/// <summary>
	/// Destroys each buy row controller and empties the list. DetachChildren unparents the old row
	/// objects from Grid2 so the next Reposition lays out only the rows added afterwards.
	/// </summary>
	private void destroyItemList ()
	{
		if (itemList != null) {
			for (int i = 0; i < itemList.Count; i++) {
				C_WeekenShopBuyItem itemControler = itemList [i] as C_WeekenShopBuyItem;
				itemControler.Destroy ();
			}
			itemList.Clear ();
			Viewer.Grid2.transform.DetachChildren ();
		}
	}

	/// <summary>
	/// Reached through the MVC manager's send from a buy row, carrying the bought item's name,
	/// intro, icon and count.
	/// </summary>
	public void setRewardInfo (JSONNode _jsonData)
	{
		Viewer.RewardName.text = _jsonData ["name"];
		Viewer.RewardIntro.text = _jsonData ["intro"];
		Viewer.RewardIcon.spriteName = _jsonData ["icon"];
		Viewer.RewardCount.text = "数量：" + _jsonData ["count"];
	}

	/// <summary>
	/// Both the close and confirm buttons of the reward panel end here.
	/// </summary>
	private void close_reward ()
	{
		Viewer.RewardPanel.SetActive (false);
	}
}
