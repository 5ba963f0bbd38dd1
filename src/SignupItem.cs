/*
 * Shows one sign-up slot in the PK sign-up grid. init sets the slot's index, the player's copper
 * and, for a taken slot, that player's level. It chooses between an open slot (type 1, fixed
 * price) and an occupied slot (type 2, price from level). A click checks the PKSignup model's
 * cooldown and the player's own entry state, then opens a confirmation panel. Confirming checks
 * funds and asks that model to send the sign-up or challenge request.
 */
using SimpleJSON;
using UnityEngine;

public class SignupItem : MonoBehaviour {
	
	public MVCEventTrigger SignupBtn;
	
	public UISprite Pic;
	
	public Transform TipPanel;
	
	/// <summary>
	/// mark limits listener setup to the first init. indexType is 1 for an open slot and 2 for an
	/// occupied one. costMoney is the price shown and checked.
	/// </summary>
	private int mark,index,indexType,costMoney,indexPlayerLevel,copper;
	
	private TipPanel tipS;
	
	private Transform tips;


	public void init(int _id , int _index, int _playerLevel, int _copper)
	{
		this.index = _index;
		this.copper = _copper;
		this.indexPlayerLevel =  _playerLevel;
		if (mark == 0) 
		{
			SignupBtn.onClick.Add ( new EventDelegate(this, "onclick" ,new EventData(this,null)));
			mark++;
		}
		// An id of 0 marks an open slot; any other id is a player occupying it.
		if(_id == 0)
		{
			this.Pic.spriteName = "w_005";
			this.indexType = 1;
			this.costMoney = 7000;
			// tipS is only set after a click, so this updates the text of an existing panel when
			// the slot is refreshed.
			if(tipS != null)
			{
				tipS.init("提示","该位置尚未有玩家占领，花费金币"+costMoney.ToString()+"可成功参赛");
			}
		}
		else
		{
			this.Pic.spriteName = "challenge_normal";
			this.indexType = 2;
			// For example, a level 30 occupant gives a price of 3000.
			this.costMoney = indexPlayerLevel * 100;
			if(tipS != null)
			{
				tipS.init("提示","该位置已有玩家报名，花费银币"+costMoney.ToString()+"后可挑战此玩家，挑战成功后替换该位置的玩家，是否进行挑战？");
			}
		}
	}

	public void onclick(EventData e)
	{
		// The click index is recorded before any check, so the model sees it even when the click
		// is refused.
		bool selfState = GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().getSelfState ();
		int cooldown = GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().getCoolDownTime ();
		GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().setClickIndex (this.index);
		// Cooldown only blocks players who have not signed up. Players already in the contest hit
		// the next branch instead.
		if (cooldown > 0 && !selfState) {
			SceneConfig.instance().show_systemTips("挑战时间冷却中，无法挑战");
			return;
		}
		
		if (selfState) {
			if (Pic.spriteName == "w_005") {
				SceneConfig.instance().show_systemTips("已经参赛，无法重复参赛");
			}
			else {
				SceneConfig.instance().show_systemTips("已经参赛，无法挑战");
			}
			return;
		}

		// A fresh panel is cloned for each allowed click and parented to the NGUI root, and tips
		// keeps the latest one for destroyTippanel.
		tips = Instantiate (TipPanel) as Transform;
		tips.parent = SceneConfig.instance().NGUIRoot;
		tips.localScale = new Vector3 (1, 1, 1);
		tips.localPosition = new Vector3 (0, 0, 0);
		tipS = tips.GetComponent<TipPanel> ();
		tipS.confirm = new TipPanel.ConfirmCallBack (on_Confirm_Click);
		// The sprite name tells open slots from taken ones, so the confirmation text follows the
		// current picture.
		if (Pic.spriteName == "w_005") {
			tipS.init("提示","该位置尚未有玩家占领，花费金币"+costMoney.ToString()+"可占领");
		} else {
			tipS.init("提示","该位置已有玩家报名，花费金币"+costMoney.ToString()+"后可挑战此玩家，挑战成功后替换该位置的玩家，是否进行挑战？");
		}
	}

	/// <summary>
	/// Runs through the tip panel's confirm callback. If funds fall short, the request is not sent
	/// and the sprite is left unchanged.
	/// </summary>
	private void on_Confirm_Click()
    {
       if(indexType == 1)
	   {
			if( copper < 7000)
			{
				SceneConfig.instance().show_systemTips("金币不足");
				return;
			}
	   }
	   else if(indexType == 2)
	   {
		   if( copper <costMoney)
			{
				SceneConfig.instance().show_systemTips("金币不足");
				return;
			}
	   }
	    GameObject.Find ("PKSignup").GetComponent<M_PKSignup>().RequestSignup (this.index, this.indexType);
		// After a request, the slot shows the challenge sprite, so later clicks use the taken-slot
		// messages.
		this.Pic.spriteName = "challenge_normal";
    }

	/// <summary>
	/// Destroys only the last panel this item opened; it does nothing if none was opened.
	/// </summary>
	public void destroyTippanel()
	{
		if(tips != null){
			Destroy(tips.gameObject);
		}
	}
}
