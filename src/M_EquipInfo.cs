/*
 * Shows the detail panel for one equipment or treasure item and routes its buttons to the squad,
 * bag and strengthening screens. SetInfo fills the panel and caches the item's back id, category
 * and type, which the click handlers read later. For treasures (type 11) it builds one bonus row
 * per profit entry; for other items it shows the level cap and suit pieces. The markTag passed to
 * SetInfo selects which buttons are visible, how strengthening is opened and what closing does.
 * setViewOthers, when used, must run before SetInfo so the other player's level sets the cap.
 */
using UnityEngine;
using SimpleJSON;

public class M_EquipInfo : ModelBase
{
	public V_EquipInfo Viewer;
	public C_EquipInfo Controler;

	private string backId;
	private int category;
	private int euqipType;
	private int markTag;
	private string parentName;
	/// <summary>
	/// Kept so a treasure's strengthening screen gets the whole item, not just its id.
	/// </summary>
	private Goods goodInfo;		//神器专用
	/// <summary>
	/// Stays 0 unless setViewOthers sets it; SetInfo then keeps it, otherwise it uses the local
	/// player's level.
	/// </summary>
	private int userLv;			//玩家主角等级-针对宝物信息中等级上限
	private M_ViewOtherSquad ViewOtherSquad;		//查看其他人阵容信息接口，为适应装备信息能为查看其他阵容使用。

	public M_EquipInfo ()
	{

	}
	
	public void init ()
	{
		// Close and Confirm share one handler, so both buttons close the panel the same way.
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.ConfirmBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.ReplaceBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "ReplaceBtn")));
		Viewer.UnloadBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "UnloadBtn")));
		Viewer.StrengthBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "StrengthBtn")));
		Viewer.WashBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "WashBtn")));
	}

	public void Destroy()
	{
		cleanControls ();
	}

	private void cleanControls()
	{
	}

	private void on_close_click()
	{
		// Tag 7 is above 4, so SetInfo hid the action buttons; closing also shows the other
		// squad's view again.
		if (markTag == 7) {
			ViewOtherSquad.Show();
		}
		_root.MVCManagerInc.del_control("C_TreasureInfo");
		_root.MVCManagerInc.del_control("C_EquipInfo");
		// Sent after both panels are removed, so whatever listens for checkNextNode runs with the
		// info panels gone.
		EventCenter.instance ().asyn_send (this, "checkNextNode");
	}

	private void on_click (EventData e)
	{	
		switch (e.Name) {
		case "ReplaceBtn":
			// Type 1 passes the category unchanged; other types add 4, so a category-2 treasure
			// asks the squad for slot 6.
			if( euqipType == 1 ){
				( _root.MVCManagerInc.get_model( "C_Squad" ) as M_Squad ).initChangeEquip( category );
			}else{
				( _root.MVCManagerInc.get_model( "C_Squad" ) as M_Squad ).initChangeEquip( category + 4 );
			}
			on_close_click();
			break;
		case "UnloadBtn":
			( _root.MVCManagerInc.get_model( "C_Squad" ) as M_Squad ).onEquipPutDown( backId );
			on_close_click();
			break;
		case "StrengthBtn":
			// Tag 1 opens strengthening from the equipment bag and hides that bag; tag 2 does the
			// same from the squad. Any other tag opens treasure strengthening with the cached
			// Goods.
			if (markTag == 1) {
				C_EquipStrength ControlerStrength = new C_EquipStrength ();
				_root.MVCManagerInc.add_control ("C_EquipStrength", ControlerStrength);
				// backId is parsed as an int to find the live bag entry, so it must be numeric.
				ControlerStrength.Modeler.setInfo (_root.BagDataInc.getGoodsById (int.Parse (backId)), markTag);
				_root.MVCManagerInc.hide_control ("C_EquipBag");
				_root.MVCManagerInc.add_control ("C_PeopleInfo", null);
			} else if (markTag == 2) {
				C_EquipStrength ControlerStrength = new C_EquipStrength ();
				_root.MVCManagerInc.add_control ("C_EquipStrength", ControlerStrength);
				ControlerStrength.Modeler.setInfo (_root.BagDataInc.getGoodsById (int.Parse (backId)), markTag);
				_root.MVCManagerInc.hide_control ("C_Squad");
				_root.MVCManagerInc.add_control ("C_PeopleInfo", null);
			}else{
				C_TreasureStrength ControlerStrength = new C_TreasureStrength();
				_root.MVCManagerInc.add_control ("C_TreasureStrength", ControlerStrength);
				ControlerStrength.Modeler.setInfo (goodInfo, markTag);
				_root.MVCManagerInc.del_control ("C_TreasureInfo");
			}

			// Closing runs last, after the new screen is added, and it also deletes
			// C_TreasureInfo.
			on_close_click ();
			break;
		case "WashBtn":
			SceneConfig.instance().show_systemTips("功能暂未开放");
			return;
		}	
	}
	
	public void SetInfo(Goods good, int _markTag)
	{	
		markTag = _markTag;
		goodInfo = good;
		// Keeps a level set earlier by setViewOthers; otherwise reads the local player's level.
		userLv = userLv > 0 ? userLv : _root.UserInfo["level"].AsInt;
		if (good.getType () == 11) {
			//显示宝物等级加成与养成加成
			JSONNode node = _root.getData("sg_treasure", good.getItemId().ToString());
			string tfee = (string)node["profitdata"];
			//强化等级
			Viewer.StrengthLv.text = string.Format ("等级:{0}", good.getStrengthlevel ());
			Viewer.StrengthLv2.text = "+" + good.getStrengthlevel();
			//强化加成
			Viewer.NextProperty.text = HeroUtil.calculate_treasure_unlock_bouns(goodInfo);
			//养成加成
			if( string.Empty != tfee ){
				//宝物养成加成显示
				string[][] dataArr = StringUtil.str2Array(tfee);
				// Each row gives a hero id in field 0 and a profit id in field 1. A row stacks 152
				// units below the previous one, so row 2 sits at y = -45 - 304 = -349.
				for( int i = 0, len = dataArr.Length; i < len; i++ ){
					//加成基础数据
					JSONNode jiaCheng = _root.getData("sg_profit", dataArr[i][1]);
					Transform summonItem = Instantiate(Viewer.TreasurejibanItem) as Transform;
					summonItem.parent = Viewer.TreasurejibaGroup;
					summonItem.localPosition = new Vector3( 330, -45 - i * 152, 0 );
					summonItem.localScale = Vector3.one;
					TreasureJibanItem itemCom = summonItem.GetComponent<TreasureJibanItem>();
					//武将信息
					if ("1".Equals(dataArr[i][0])) { continue; }
					itemCom.init(jiaCheng, _root.heroService.LoadSampleById(dataArr[i][0]));
					
					Viewer.Table.repositionNow = true;
				}
			}else{
				Viewer.TreasurejibaGroup.gameObject.SetActive( false );
			}
		} else {
			//强化等级
			Viewer.StrengthLv.text = string.Format ("{0}{1}{2}{3}", "等级:", good.getStrengthlevel (), "/", userLv * 2);
			
			//强化加成
			Viewer.NextProperty.text = HeroUtil.calculate_equip_eachLv_add(goodInfo);
			
			//套装名称
			if( 0 < goodInfo.getSuit_id() ){
				JSONNode suitData = _root.heroService.getSuitEquipProperty(goodInfo);
				if( null != suitData ){
					Viewer.SuitTitle.text = (string)suitData["title"];
					int sBouns = suitData["actived"].AsInt;
					string sSuitids = (string)suitData["suitids"];
					string[] sSuitarr = sSuitids.Split(',');

					// Reads exactly four ids from suitids, one per suit slot.
					for( int i = 0; i < 4; i++ ){
						Goods sGoods = _root.BagDataInc.LoadSampleById(sSuitarr[i]);
						Viewer.SuitIcon[i].spriteName = sGoods.getSmallIcon();
						Viewer.SuitIconBg[i].spriteName = HeroUtil.getEquipIconBgSprite( sGoods.getStars() );
						Viewer.SuitName[i].text = _root.getTextColorByStars( sGoods.getStars() ) + sGoods.getName();
						// Slot i is tested against bit i+1 of the actived mask. With actived = 6,
						// slots 0 and 1 match and are greyed with their effect hidden.
						if( ( ( 1 << ( i + 1 ) ) & sBouns ) > 0  ){
							Viewer.SuitEffect[i].SetActive( false );
							Viewer.SuitGrays[i].ChangeGrey();
							Viewer.SuitName[i].text = "[989692]" + sGoods.getName();
						}
					}
					int num = int.Parse((string)suitData["hasEquipNum"]);
					
					// Bonus lines unlock at 2, 3 and 4 owned pieces; any line not yet reached gets
					// the grey colour prefix.
					Viewer.SuitBouns[0].text = ( 2 <= num ? string.Empty : "[989692]" ) + (string)suitData["bouns1"];
					Viewer.SuitBouns[1].text = ( 3 <= num ? string.Empty : "[989692]" ) + (string)suitData["bouns2"];
					Viewer.SuitBouns[2].text = ( 4 <= num ? string.Empty : "[989692]" ) + (string)suitData["bouns3"];
				}else{
					SceneConfig.instance().show_systemTips( "database bug, take weapon to fuck designer" );
				}
			}
		}
		
		Viewer.Icon.spriteName = good.getSmallIcon ();
		Viewer.Quality.text = good.getQuality ().ToString ();
		Viewer.EquipName.text = good.getName ();
		Viewer.CurrentProperty.text = good.getBouns ();
		
		int stars = good.getStars ();
		Viewer.IconBg.color = HeroUtil.bgColor (stars);
		// Turns on the first `stars` icons and stops early. Icons are never turned off here, so
		// earlier activations remain.
		for ( int i = 0, len = Viewer.Stars.Length; i < len; i++ ) {
			if (stars <= i) {
				break;
			}
			Viewer.Stars[i].SetActive(true);
		}
		Viewer.StarGrid.repositionNow = true;
		

		// Cached only now, after the display is built, for the button handlers to use.
		backId = good.getBackId ();
		category = good.getCategory ();
		euqipType = good.getType ();

		// Tags above 4 leave only Confirm. Tag 1 hides every button except Strength and centres
		// it. Tag 3 keeps Strength and Wash side by side. Other tags leave the buttons as the
		// prefab set them.
		if (4 < markTag) {
			//已有队伍装备，无法进行装备更换及卸下操作
			Viewer.ReplaceBtn.gameObject.SetActive( false );
			Viewer.UnloadBtn.gameObject.SetActive( false );
			Viewer.WashBtn.gameObject.SetActive( false );
			Viewer.StrengthBtn.gameObject.SetActive( false );
			Viewer.ConfirmBtn.gameObject.SetActive( true );
		} else if (markTag == 1) {
			//装备背包
			Viewer.ReplaceBtn.gameObject.SetActive( false );
			Viewer.UnloadBtn.gameObject.SetActive( false );
			Viewer.WashBtn.gameObject.SetActive( false );
			Viewer.StrengthBtn.transform.localPosition = new Vector3(0, -236, 0);
		} else if( markTag == 3 ){
			Viewer.ReplaceBtn.gameObject.SetActive( false );
			Viewer.UnloadBtn.gameObject.SetActive( false );
			Viewer.StrengthBtn.transform.localPosition = new Vector3(-100, 48, 0);
			Viewer.WashBtn.transform.localPosition = new Vector3(100, 48, 0);
		}
	}

	/// <summary>
	/// Supplies the view to reopen on close (tag 7) and the level used for the cap; call it before
	/// SetInfo.
	/// </summary>
	public void setViewOthers( M_ViewOtherSquad _modeler, int _userLv ){
		ViewOtherSquad = _modeler;
		userLv = _userLv;
	}
	
}
