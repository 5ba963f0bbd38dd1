/*
 * Runs the daily VIP welfare panel. init hooks the claim and view-VIP buttons, registers Php_38_2
 * for the server's 38-2 reply and sends a status request. Each reply's state records whether the
 * reward is already taken. Its tag either lays out the reward icons or, after a claim, refreshes
 * the purse and opens a reward window. The view-VIP button opens the VIP screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class M_VIPWelfare : ModelBase
{
	public C_VIPWelfare Controler;
	public V_VIPWelfare Viewer;
	private bool isHasGet;
	private List<C_CommonIcon> itemList = new List<C_CommonIcon> ();

	public M_VIPWelfare ()
	{
	}

	public void init ()
	{
		Viewer.GetRewardBtn.onClick.Add (new EventDelegate (this, "getReward", new EventData (this, null)));
		Viewer.LookVIPBtn.onClick.Add (new EventDelegate (this, "lookVip", new EventData (this, null)));
		// The handler is registered before any request is sent, and Destroy removes it under the
		// same name.
		EventCenter.instance ().asyn_add (this, "Php_38_2");
		sendPhp ();
	}

	public void Destroy ()
	{
		EventCenter.instance ().remove (this, "Php_38_2");
	}

	private void sendPhp ()
	{
		JSONNode data = new JSONClass ();
		data ["code"] = "38-2";
		// The same 38-2 code is sent with draw 0 here and draw 1 from getReward; the reply's tag
		// decides which branch Php_38_2 runs.
		data ["data"] ["draw"] = "0";
		_root.NetProxyInc.send_to_socket_php (data, true);
	}

	private void Php_38_2 (EventData e)
	{
		JSONNode data = new JSONClass ();
		data = e.Data as JSONNode;
		string viprewards = data ["content"] ["viprewards"];
		JSONNode userInfo = _root.UserInfo;
		int vipLevel = int.Parse (userInfo ["vip"]);
		Viewer.VIPLevel.text = "VIP" + vipLevel + "  每日福利";
		string state = data ["content"] ["state"];
		string tag = data ["content"] ["tag"];
		// Only the exact string "true" leaves the reward claimable; any other value, including a
		// missing one, marks it as taken.
		if (state == "true") {
			isHasGet = false;
		} else {
			isHasGet = true;
		}
		if (tag == "0") {
			StartCoroutine (setItemList (viprewards));
			refreshBtnState ();
		} else {
			refreshBtnState ();
			// Claim branch: it updates the purse from the reply, wraps the rewards in RewardData
			// and shows them in a new reward window registered with the MVC manager.
			JSONNode purse = data ["content"] ["purse"];
			JSONNode rewards = data ["content"] ["rewards"];
			_root.RefreshPurse (purse);
			RewardData rd = new RewardData ();
			rd.init (_root, rewards);
			Transform mc = Instantiate (Viewer.RewardMC) as Transform;
			mc.parent = Viewer.transform;
			mc.localPosition = Vector3.zero;
			mc.localScale = Vector3.one;
			C_RewardWindow controller = new C_RewardWindow ();
			_root.MVCManagerInc.add_control ("C_RewardWindow", controller);
			controller.Build (mc.gameObject, transform);
			controller.Modeler.setInfo (rd);
		}
	}

	/// <summary>
	/// Coroutine that splits the comma-separated reward string and spawns one icon per entry at
	/// GeneratePoint. Each icon is tweened into its slot, with a 0.15 s wait between icons so they
	/// arrive one after another. The scroll view is reset after the last one.
	/// </summary>
	private IEnumerator setItemList (string rewards)
	{
		destroyItem ();
		string[] infos = rewards.Split (',');
		for (int i = 0; i < infos.Length; i++) {
			Transform item = Instantiate (Viewer.Item) as Transform;
			item.parent = Viewer.ScrollView.transform;
			item.localScale = Vector3.one;
			item.position = Viewer.GeneratePoint.position;
			C_CommonIcon itemControler = new C_CommonIcon ();
			itemControler.Build (item.gameObject, transform);
			itemControler.Modeler.setRewardInfo (infos [i]);
			// Slot x is -230 + i*114, so the third reward (i = 2) lands at x = -2, y = 36.
			TweenPosition.Begin (item.gameObject, 0.15f, new Vector3 (-230 + (i) * 114f, 36, 0f));
			yield return new WaitForSeconds (0.15f);
		}
		Viewer.ScrollView.ResetPosition ();
	}

	private void getReward ()
	{
		JSONNode data = new JSONClass ();
		data ["code"] = "38-2";
		data ["data"] ["draw"] = "1";
		_root.NetProxyInc.send_to_socket_php (data, true);
		// This runs right after sending, so it reflects the state from the last reply rather than
		// the claim just requested.
		refreshBtnState ();
	}

	private void lookVip ()
	{
		C_VIP controler = new C_VIP ();
		_root.MVCManagerInc.add_control ("C_VIP", controler);
	}

	/// <summary>
	/// In the taken state the button is tinted and its collider disabled so it cannot be clicked
	/// again, and the sibling label "text1" is changed and greyed.
	/// </summary>
	private void refreshBtnState ()
	{
		if (isHasGet) {
			Viewer.GetRewardBtn.GetComponent<UISprite> ().color = Color.blue;
			Viewer.GetRewardBtn.GetComponent<BoxCollider> ().enabled = false;
			Viewer.GetRewardBtn.transform.parent.Find ("text1").GetComponent<UILabel> ().text = "已领取";
			Viewer.GetRewardBtn.transform.parent.Find ("text1").GetComponent<UILabel> ().color = Color.gray;
		} else {
		}	
	}

	private void destroyItem ()
	{
		if (itemList == null) {
			return;
		}
		foreach (C_CommonIcon i in itemList) {
			i.Destroy ();
		}
		itemList.Clear ();
	}
}
