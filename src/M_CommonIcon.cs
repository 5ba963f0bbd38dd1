/*
 * Drives one reusable reward or item icon. setRewardInfo turns a reward string and its database
 * row into sprite, atlas, name and count on the view through setUIInfo, which also stores the
 * kind, item type, id and source row in fields. A click then uses those stored fields to open the
 * matching detail window: hero info, equipment or suit equipment, treasure, pet, or a generic item
 * tip. init must run first, since it captures the view's default background atlas that every later
 * setUIInfo call restores.
 */
using UnityEngine;

using SimpleJSON;
using System;

public class M_CommonIcon : ModelBase {

	public V_CommonIcon Viewer;	
	public C_CommonIcon Controler;
	
	/// <summary>
	/// The row or JSON passed in last; the generic tip window reads it on click.
	/// </summary>
	JSONNode iconInfo;
	int iconType;
	int Iconcategory;
	string id;
	
	/// <summary>
	/// Captured in init so each setUIInfo call can undo the hero background atlas that an earlier
	/// hero or pet icon set.
	/// </summary>
	UIAtlas defaultBgAtlas;
	/// <summary>
	/// Set only for pet rewards; the pet branch of on_click reads it.
	/// </summary>
	int petId;
	private int type;
	private int itemType;
	
	public M_CommonIcon()
	{
	}
	
	public void init()
	{
		defaultBgAtlas = Viewer.IconBg.atlas;
		Viewer.IconBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this)));
	}
	
	public void Destroy(){
		
	}
	
	public void on_click(){
		
		// Branch order matters: type 4 is tested before itemType, and itemType keeps its last
		// value when setUIInfo gets no mInfo, so the item branches also require type 3.
		if(type == 4)//武将
		{
			C_HeroInfo heroInfoControler = new C_HeroInfo();
			_root.MVCManagerInc.add_control("C_HeroInfo",heroInfoControler);
			Hero hero = _root.heroService.LoadSampleById(this.id);		
			heroInfoControler.Modeler.SetInfo(hero,3);			
		}
		else if (type == 3 && itemType == 7)
		{			
			C_HeroInfo heroInfoControler = new C_HeroInfo();
			_root.MVCManagerInc.add_control("C_HeroInfo",heroInfoControler);
			string sql = "SELECT * FROM sg_item WHERE id = ?";
			SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB,sql);	
			query.Bind(this.id);
			
			string combine_id = string.Empty;
			while(query.Step()){
				combine_id = query.GetString("combine_id");
			}
			Hero hero = _root.heroService.LoadSampleById(combine_id);		
			heroInfoControler.Modeler.SetInfo(hero,3);
		}
		else if(type == 3 && itemType == 1)
		{
			Goods good = _root.BagDataInc.LoadSampleById(this.id);
			// A positive suit id selects the suit variant; both variants register under the same
			// control name.
			if(0 < good.getSuit_id()){
				C_SuitEquipInfo equipInfoC = new C_SuitEquipInfo();
				_root.MVCManagerInc.add_control("C_EquipInfo",equipInfoC);
				equipInfoC.Modeler.SetInfo(good,6);
			}else{
				C_EquipInfo equipInfoC = new C_EquipInfo();
				_root.MVCManagerInc.add_control("C_EquipInfo",equipInfoC);
				equipInfoC.Modeler.SetInfo(good,6);					
			}
		}
		else if(type == 3 && itemType == 11)
		{
			Goods treasure = _root.BagDataInc.LoadSampleById(this.id);
			C_TreasureInfo c_TreasureInfo = new C_TreasureInfo();
			_root.MVCManagerInc.add_control("C_TreasureInfo",c_TreasureInfo);
			c_TreasureInfo.Modeler.SetInfo(treasure, 5);
		}
		else if(type == 5)
		{
			C_PetDetailInfo c_PetDetailInfo = new C_PetDetailInfo();
			_root.MVCManagerInc.add_control("C_PetDetailInfo",c_PetDetailInfo);
			c_PetDetailInfo.Modeler.setLookPetInfo(petId);
		}
		else if(type == 1)
		{
			// Resource icons have no detail window.
			return;
		}
		else
		{
			// Any other kind falls back to a tip built from iconInfo.
			C_PropItemTips c_PropItemTips = new C_PropItemTips();
			_root.MVCManagerInc.add_control("C_PropItemTips",c_PropItemTips);	
			c_PropItemTips.Modeler.setInfo(iconInfo);
		}
	}
	
	/***
	 * 1:资源图标
	 * 3:道具图标
	 * 4:武将图标
	 * 5:宠物图标
	 * @type
	 */
	public void setUIInfo(int type, string icon, string iconbg, int stars, string name, string count, JSONNode mInfo = null)
	{
		// Without mInfo the previous item type, id and row stay, so an icon reused for a resource
		// keeps its old item data.
		if(mInfo != null){
			iconInfo = mInfo;
			itemType = int.Parse(mInfo["type"]);
			id = mInfo["id"];
		}
		this.type = type;
		// The background is reset on every call so that a reused icon does not keep the hero atlas
		// or the suit glow.
		Viewer.IconBg.atlas = defaultBgAtlas;
		Viewer.IconBg.spriteName = iconbg;
		Viewer.Icon.spriteName = icon;
		Viewer.Name.text = _root.getTextColorByStars(stars) + name;		
		Viewer.Nums.text = count;
		Viewer.SuitEffect.SetActive(false);
		switch(type){
		case 1://资源
			Viewer.Icon.atlas = Viewer.Atlas[0];
			break;
		case 3://道具
			// Item types 1, 5 and 14 share atlas 2, and only these types can show the suit glow,
			// when suit_id is positive.
			if(itemType == 1 || itemType == 5 || itemType == 14){
				Viewer.Icon.atlas = Viewer.Atlas[2];
				if(mInfo["suit_id"].AsInt > 0){
					Viewer.SuitEffect.SetActive(true);
				}
			}else if(itemType == 7){
				Viewer.Icon.atlas = Viewer.Atlas[1];
			}else if(itemType == 12){
				Viewer.Icon.atlas = Viewer.Atlas[3];
			}else if(itemType == 13){
				Viewer.Icon.atlas = Viewer.Atlas[4];
			}else if(itemType == 7){
				Viewer.Icon.atlas = Viewer.Atlas[1];
				Viewer.IconBg.atlas = Viewer.HeroBgAtlas;
				Viewer.IconBg.spriteName = "officer_2";
				Viewer.IconBg.color = HeroUtil.bgColor(stars);
			}else{
				Viewer.Icon.atlas = Viewer.Atlas[0];
			}
			break;
		// Hero and pet icons replace the background with the hero frame, tinted by star count.
		case 4://武将
			Viewer.Icon.atlas = Viewer.Atlas[1];
			Viewer.IconBg.atlas = Viewer.HeroBgAtlas;	
			Viewer.IconBg.spriteName = "officer_2";
			Viewer.IconBg.color = HeroUtil.bgColor(stars);
			break;
		case 5://宠物
			Viewer.Icon.atlas = Viewer.Atlas[0];
			Viewer.IconBg.atlas = Viewer.HeroBgAtlas;	
			Viewer.IconBg.spriteName = "officer_2";
			Viewer.IconBg.color = HeroUtil.bgColor(stars);
			break;
		}
		
	}
	/***
	 * 奖励
	 * @rewards [1|xxx|num]
	 */
	public void setRewardInfo(string reward){
		// The format is kind|id|count; "3|1001|5" gives type 3, with id "1001" looked up in
		// sg_item and count "5".
		string[] info = reward.Split("|"[0]);
		id = info[1];
		SQLiteQuery query = null;
		type = int.Parse(info[0]);
		if(type == 1){
			// For resources the id picks the currency; case 9 shows the VIP icon with an empty
			// name and count, and an unlisted id sets no view fields.
			switch(info[1]){
			case "0"://银币
				setUIInfo(type, "yinbi_xiao", "props_2", 5, _root.getLanguageByCode(10014),info[2]);
				break;
			case "1"://金币
				setUIInfo(type, "jinbi_xiao", "props_5", 5, _root.getLanguageByCode(10015),info[2]);
				break;
			case "2"://经验
				setUIInfo(type, "exp", "props_5", 5, "经验",info[2]);
				break;
			case "3"://将魂
				setUIInfo(type, "jianghun", "props_5", 5, _root.getLanguageByCode(10017),info[2]);
				break;
			case "4"://魂玉
				setUIInfo(type, "hunyu", "props_5", 5, _root.getLanguageByCode(10018),info[2]);
				break;
			case "5"://体力
				setUIInfo(type, "tili_zhong", "props_3", 5, "体力",info[2]);
				break;
			case "6"://耐力
				setUIInfo(type, "naili_zhong", "props_3", 5, "耐力",info[2]);
				break;
			case "7"://声望
				setUIInfo(type, "shengwang", "props_3", 5, "声望",info[2]);
				break;
			case "9":
				setUIInfo(type, "vipicon", "props_5", 5, string.Empty, string.Empty);
				break;
			}
		}else if(type == 3){
			string sql = "SELECT * FROM sg_item WHERE id = ?";
			query = new SQLiteQuery(_root.ConnDBInc.DB,sql);	
			query.Bind(info[1]);
			// Only the first matching row is used; with no row the view is left as it was.
			if(query.Step()){
				itemType = query.GetInteger("type");
				iconInfo = query.GetOneData();
				int stars = iconInfo["stars"].AsInt;
				int category = iconInfo["category"].AsInt;
				string iconbg = HeroUtil.getEquipIconBgSprite(stars);
				setUIInfo(type, iconInfo["icon1"], iconbg, stars, iconInfo["name"],info[2],iconInfo);
			}
		}else if(type == 4){
			string sql = "SELECT * FROM sg_hero WHERE id = ?";
			query = new SQLiteQuery(_root.ConnDBInc.DB,sql);
			query.Bind(info[1]);
			if(query.Step()){
				iconInfo = query.GetOneData();
				int stars = iconInfo["stars"].AsInt;
				string iconbg = "officer_2";
				setUIInfo(type, iconInfo["headpic"], iconbg, stars, iconInfo["name"], info[2],iconInfo);
			}
		}else if(type == 5){
			string sql = "SELECT * FROM sg_pet WHERE id = ?";
			// Pet ids are also kept as numbers for the pet detail window.
			petId = int.Parse(info[1]);
			query = new SQLiteQuery(_root.ConnDBInc.DB,sql);
			query.Bind(info[1]);
			if(query.Step()){
				iconInfo = query.GetOneData();
				int stars = iconInfo["stars"].AsInt;
				string iconbg = HeroUtil.getEquipIconBgSprite(stars);
				setUIInfo(type, iconInfo["icon2"], iconbg, stars, iconInfo["name"], info[2],iconInfo);
			}
		}
		// The query is released only when one was created; resource rewards never open one.
		if(query != null){
			query.Release();
		}
	}
} // M_CommonIcon
