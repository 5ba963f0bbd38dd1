/*
 * Shows one equipment item's strengthening panel and sends strengthen requests (13-4) to the
 * server, either single or automatic. The level before the request is recorded. When the reply
 * arrives, the item is reloaded from the bag and a hammer animation plays. After Viewer.TimeInvoke
 * seconds a success popup reports the levels gained and the panel is refreshed. animationBoo
 * blocks every button while that sequence runs. markTag decides which screen Close returns to.
 */
using UnityEngine;
using SimpleJSON;

public class M_EquipStrength : ModelBase
{
	public V_EquipStrength Viewer;
	public C_EquipStrength Controler;

	private string parentName;
	private string backId;
	private int markTag;
	private Goods goodinfo;
	private int latestLevel;
	/// <summary>
	/// True from the hammer animation until SuccessAnimation finishes; while true, clicks are
	/// ignored.
	/// </summary>
	private bool animationBoo;

	public M_EquipStrength ()
	{
		
	}

	public void init ()
	{
		EventCenter.instance().asyn_add( this, "Php_13_4");
		
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "CloseBtn")));
		Viewer.StrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "StrengthBtn")));
		Viewer.AutoStrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "AutoStrengthBtn")));
	}

	private void on_click(EventData e)
	{
		if (animationBoo) {
			return;
		}
		
		switch (e.Name) {
		case "CloseBtn":
			// Tag 1 returns to the equipment bag; any other tag returns to the squad and hides the
			// person info panel.
			if (markTag == 1) {
				_root.MVCManagerInc.add_control ("C_EquipBag", null);
			} else {
				_root.MVCManagerInc.add_control ("C_Squad", null);
				_root.MVCManagerInc.hide_control("C_PeopleInfo");
			}
			_root.MVCManagerInc.del_control("C_EquipStrength");
			break;
		case "StrengthBtn":
			strength(0);
			break;
		case "AutoStrengthBtn":
			strength(1);
			break;
		}
	}

	public void setInfo(Goods good, int _markTag)
	{
		markTag = _markTag;
		backId = good.getBackId ();
		goodinfo = good;
		
		int starNum = good.getStars ();
		Viewer.Name.text = _root.getTextColorByStars (starNum) + good.getName ();
		Viewer.Name2.text = good.getName ();
		Viewer.Icon.spriteName =  goodinfo.getSmallIcon ();
		Viewer.Quality.text = good.getQuality().ToString();
		Viewer.IconBg.color = HeroUtil.bgColor(starNum);
		for ( int i = 0, len = Viewer.Stars.Length; i < len; i++ ) {
			if (starNum <= i) {
				break;
			}
			Viewer.Stars[i].SetActive(true);
		}

		JSONNode data = _root.getData("sg_levelup", goodinfo.getStrength_fee_id());
		// Cost is ten times the next level's value in the fee table. At level 4 it reads key
		// "lv5"; if that value is 30, it shows 300.
		Viewer.StrengthCost.text = string.Format ("{0}", ( 10 * ( data ["lv" + ( goodinfo.getStrengthlevel() + 1).ToString()].AsInt ) ) );
		
		Viewer.CurStrengthLv.text = "Lv." + good.getStrengthlevel().ToString();
		// The cap is twice the player level, as in the info panel.
		Viewer.StrengthLv.text = good.getStrengthlevel().ToString() + "/" + _root.UserInfo["level"].AsInt * 2;
		Viewer.Bouns.text = good.getBouns();
	}
	
	public void Php_13_4(EventData _v)
	{
		int code = (_v.Data as JSONNode)["code"].AsInt;
		if (code == 0) {
			JSONNode datas = (_v.Data as JSONNode)["content"];
			_root.BagDataInc.analyseArrayDatas(datas["itemlist"] as JSONArray);
			_root.heroService.updateHeroList(datas);
			
			_root.RefreshPurse(datas ["purse"]);
			
			// The item is reloaded after the bag update, so SuccessAnimation reads the new
			// strength level.
			goodinfo = _root.BagDataInc.getGoodsById( goodinfo.getId () );
			
			StrengthSuccessAnimation();
		}
		// Sent on failure as well, so the next-node check runs whatever the reply code.
		EventCenter.instance ().asyn_send (this, "checkNextNode");
	}
	

	private void strength( int auto  )
	{
		// The difference between this value and the level in the reply gives the levels gained.
		latestLevel = goodinfo.getStrengthlevel ();
		
		JSONNode data = new JSONClass ();
		data["code"] = "13-4";
		data["data"] = new JSONClass ();
		data["data"]["user_item_id"] = backId;
		// 0 is a single strengthen and 1 is automatic.
		data["data"]["auto"] = "" + auto;
		_root.NetProxyInc.send_to_socket_php (data);
	}

	private void StrengthSuccessAnimation()
	{
		animationBoo = true;
		Transform summonItem = Instantiate(Viewer.ChuiziAnimator) as Transform; 
		summonItem.parent = Viewer.EquipIconObj;
		summonItem.localPosition = Vector3.zero;
		summonItem.localScale = Vector3.one;		
		Invoke ("SuccessAnimation", Viewer.TimeInvoke);
	}

	private void SuccessAnimation()
	{
		Transform summonItem = Instantiate(Viewer.SuccessAnimator) as Transform;
		summonItem.parent = Viewer.SuccessPanleObj;
		summonItem.localPosition = Vector3.zero;
		summonItem.localScale = Vector3.one;		
		int curLevel = goodinfo.getStrengthlevel();
		EquipStrengthSuccess soTween = summonItem.GetComponent<EquipStrengthSuccess> ();
		// Passes the levels gained and whether it was more than one; going from 5 to 8 gives 3 and
		// true.
		soTween.init( curLevel - latestLevel, 1 < ( curLevel - latestLevel ) );
		latestLevel = curLevel;
		animationBoo = false;
		// Rebuilds the panel with the reloaded item, which updates the cost, level and bonus.
		setInfo(goodinfo, markTag);
	}

	public void Destroy()
	{
		EventCenter.instance().remove( this, "Php_13_4");
		cleanControls();
	}

	private void cleanControls()
	{

	}
}
