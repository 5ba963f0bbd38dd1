/*
 * A read-only view of another player's squad, filled by initData from a server response. Heroes at
 * positions 0 to 5 go into lineupHeroList. initIcon then builds the slot icons by level, and
 * initRoleIcon loads the portraits and selects position 0. Later selections come from the icons or
 * the scroll-centering callback through heroChanged to setSelectHero, which fills the stats and
 * the six equipment slots. Detail popups get this model through setViewOthers and hide this view.
 * setSelectHero reads userinfo, so initData must succeed first.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;
public class M_ViewOtherSquad : ModelBase {
	public V_Squad Viewer;
	public C_Squad Controler;
	private bool initFalg;
	// icon
	private ArrayList iconList;
	private int selectHeroIndex;
	private int selectEquipIndex;
	
	/// <summary>
	/// initIcon sets the entry at each occupied position to 0.
	/// </summary>
	private int[] HeroIdArr ={-1,-1,-1,-1,-1,-1,-2};

	/// <summary>
	/// Back id of the selected hero; EquipInfo ignores clicks while it is "-1".
	/// </summary>
	private string _herobackId;

	//队伍信息
	private JSONNode userinfo;

	private JSONNode teaminfo;

	//英雄列表信息
	private JSONArray herolistdata;

	public delegate void OnCloseCallBack();

	/// <summary>
	/// Optional callback run by on_close_click before the controller destroys the view.
	/// </summary>
	public OnCloseCallBack confirm;

	private List<Hero> lineupHeroList;

	public void init() {

		initFalg = false;
		iconList = new ArrayList();
		lineupHeroList = new List<Hero>();
		Viewer.DoubtfulBtn.onClick.Add(new EventDelegate(this,"on_close_click",new EventData(this,null)));
		Viewer.HeroInfoBtn.onClick.Add(new EventDelegate(this,"HeroInfoClick",new EventData(this,null)));
		Viewer.ZenSoulBtn.onClick.Add(new EventDelegate(this,"on_zenSoul_click",new EventData(this,null)));
		Viewer.FetterBtn.onClick.Add(new EventDelegate(this,"HeroInfoClick",new EventData(this,null)));
		Viewer.CenterChild.onCenter = new UICenterOnChild.OnCenterCallback(onFinished);
		for(int i=0;i<6;i++){
			Viewer.Equips[i].root = _root;
		}
	}

	public void Show(){
		Viewer.gameObject.SetActive(true);
	}

	private void on_close_click(){
		if(confirm != null){
			confirm();
		}
		Controler.DestroyViewOtherSquad();
	}

	private void onFinished(GameObject obj){
		// Centered children are named by 1-based position, so a child named "3" means index 2.
		int heroIndex = int.Parse(obj.name) - 1;
		if(heroIndex == selectHeroIndex){
			return;
		}
		heroChanged(heroIndex, false);
	}
	private void HeroInfoClick(){
		C_HeroInfo currentObj=new C_HeroInfo();
		_root.MVCManagerInc.add_control("C_HeroInfo",currentObj);
		currentObj.Modeler.setViewOthers(this);
		currentObj.Modeler.SetInfo(getHeroByIndex(), 4);
		Viewer.gameObject.SetActive(false);
	}
	private void on_zenSoul_click(){
		SceneConfig.instance().show_systemTips("功能暂未开放");
	}

	/// <summary>
	/// Type 11 opens the treasure popup, a positive suit id the suit popup, and anything else the
	/// plain equip popup. Each is registered as "C_EquipInfo" and opened in mode 7 with the owner's
	/// level.
	/// </summary>
	public void EquipInfo(Goods good){
		if("-1" == _herobackId){
			return;
		}
		if(good.getType() == 11){
			C_TreasureInfo pop = new C_TreasureInfo();
			_root.MVCManagerInc.add_control("C_EquipInfo",pop);
			pop.Modeler.setViewOthers(this,userinfo["level"].AsInt);
			pop.Modeler.SetInfo(good, 7);
		}else{
			if(0 < good.getSuit_id()){
				C_SuitEquipInfo pop = new C_SuitEquipInfo();
				_root.MVCManagerInc.add_control("C_EquipInfo",pop);
				pop.Modeler.setViewOthers(this,userinfo["level"].AsInt);
				pop.Modeler.SetInfo(good, 7);
			}else{
				C_EquipInfo pop = new C_EquipInfo();
				_root.MVCManagerInc.add_control("C_EquipInfo",pop);
				pop.Modeler.setViewOthers(this,userinfo["level"].AsInt);
				pop.Modeler.SetInfo(good, 7);
			}
		}
		Viewer.gameObject.SetActive(false);
	}

	public void initData(JSONNode _data){
		//返回初始化数据
		int code = _data["code"].AsInt;
		//验证返回协议是否正确
		if(code == 0){
			JSONNode content = _data["content"];
			//队伍信息
			userinfo = content["userinfo"];
			//英雄列表信息
			herolistdata = content["herolist"].AsArray;
			int lv = userinfo["level"].AsInt;
			Hero tempHero;
			foreach(JSONNode jsonhediict in herolistdata){
				// Keeps only positions 0 to 5, so a benched hero at -1 is skipped.
				if( -1 < jsonhediict["position"].AsInt && jsonhediict["position"].AsInt < 6){
					tempHero = _root.heroService.LoadSampleById(jsonhediict["hero_id"]);
					tempHero.setBackData(jsonhediict);
					//主角名字替代
					if(tempHero.getPosition() == 0){
						tempHero.setName(userinfo["nickname"]);
					}
					lineupHeroList.Add(tempHero);
				}
			}
			
			string _name = userinfo["nickname"];
			// A positive team_id appends the team name in square brackets after the nickname.
			if(0 < userinfo["team_id"].AsInt){
				string tid = content["teaminfo"]["name"];
				Viewer.OtherUserName.text = "[ffff00]" + _name + "[ffffff][ "+ tid + " ]";
			}else{
				Viewer.OtherUserName.text = "[ffff00]" + _name;
			}
			// Icons must exist before initRoleIcon, because selecting position 0 updates their
			// borders.
			initIcon(lv);
			initRoleIcon();
		}
	}

	public void heroChanged(int _heroindex){
		heroChanged(_heroindex, true);
	}

	/// <summary>
	/// Positions of 6 or more are ignored. scroll is false only from the centering callback, where
	/// the panel has already moved.
	/// </summary>
	private void heroChanged(int _heroPostion, bool scroll){

		if(_heroPostion >= 6){
			return;
		}
		int num = lineupHeroList.Count;
		if(scroll){
			SpringPanel.Begin(Viewer.RoleIconScroll.gameObject, new Vector3((Viewer.RoleIcons[_heroPostion].transform.parent.localPosition.x * -1), Viewer.RoleIconScroll.transform.localPosition.y, 0), 100);
		}
		if(_heroPostion < num - 1){
			Viewer.PropertyPanel.parent = Viewer.MainPanel.transform;
			Viewer.PropertyPanel.localPosition = new Vector3(0, 0, 0);
		}
		// With 3 heroes, position 4 shows an empty Hero and sets selectHeroIndex to 3. Otherwise
		// the hero whose position matches is selected, and if none matches nothing changes.
		if(num <= _heroPostion){
			setSelectHero(new Hero());
			selectHeroIndex = num;
		}else{
			for(int i = 0; i < num; i ++){
				if(_heroPostion == lineupHeroList[i].getPosition()){
					setSelectHero(lineupHeroList[i]);
					setSelectedBorder(_heroPostion);
					selectHeroIndex = _heroPostion;
					break;
				}
			}
		}
	}
	
	private void initRoleIcon(){
		int leng = iconList.Count;
		int num = lineupHeroList.Count;
		if(0 < num){
			Hero hero;
			SceneConfig scene = SceneConfig.instance();
			for(int i = 0; i < num; i ++){
				hero = lineupHeroList[i];
				Viewer.RoleIcons[hero.getPosition()].transform.parent.gameObject.SetActive(true);
				Viewer.RoleIcons[hero.getPosition()].mainTexture = scene.LoadTexture("DialogHead/" + hero.getQuanjiangpic2());
				Viewer.RoleIcons[hero.getPosition()].MakePixelPerfect();
				if(hero.getPosition() == 0){
					setSelectHero(hero);
					setSelectedBorder(hero.getPosition());
				}
			}
			
			Viewer.Grid.repositionNow = true;
		}else{
			SceneConfig.instance().show_systemTips("英雄列表为空！");
		}
	}
	
	//set Select Hero
	private void setSelectHero(Hero hero){
		// The strength label shows the hero's strength level over the owner's level.
		int herolevel = userinfo["level"].AsInt;
		
		Viewer.BasePropertys[0].text = HeroUtil.caculate_hp(hero).ToString();
		Viewer.BasePropertys[1].text = HeroUtil.caculate_def(hero).ToString();
		Viewer.BasePropertys[2].text = HeroUtil.caculateMagicDef(hero).ToString();
		Viewer.BasePropertys[3].text = HeroUtil.caculate_atk(hero).ToString();
		Viewer.QualityValue.text = hero.getQuality().ToString();
		Viewer.HeroLevel.text = "+" + hero.getForwardlevel();
		Viewer.HeroStrengthenLv.text = hero.getStrengthlevel() + "/" + herolevel;
		//添加英雄上场属性
		Viewer.HeroIntro.text = _root.heroService.getProfitsInfo(hero.getProfitIds(), lineupHeroList, hero);
		
		Viewer.HeroName.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
		int heroStars = hero.getStars();
		for(int i = 0; i < 5; i ++){
			if(i < heroStars){
				Viewer.stars[i].SetActive(true);
			}else{
				Viewer.stars[i].SetActive(false);
			}
			_herobackId = "";
		}
		// Every slot is cleared and set to markTag 2 before the selected hero's items are placed.
		foreach(EquipInfo _equip in Viewer.Equips){
			_equip.initData(null);
			_equip.setMarkTag(2, herolevel, this);
		}
		if(null != hero.getEquipdata()){
			JSONArray equipdata = hero.getEquipdata() as JSONArray;
			int len = equipdata.Count;
			for(int i = 0; i < len; i ++){
				// Each entry holds the item id at [0] and its strength level at [2].
				Goods equipItem = _root.BagDataInc.LoadSampleById(equipdata[i][0]);
				equipItem.setStrengthLevel(equipdata[i][2].AsInt);
				HeroUtil.calculate_equip_bouns(equipItem);
				int category = equipItem.getCategory();
				// Equipment goes to slot category-1 and treasures to 6-category, so a category 1
				// treasure lands in slot 5.
				Viewer.Equips[category-1].initData(equipItem);
			}
		}
		if(null != hero.getTreasuredata()){
			JSONArray equipdata = hero.getTreasuredata() as JSONArray;
			int len = equipdata.Count;
			for(int i = 0; i < len; i ++){
				Goods equipItem = _root.BagDataInc.LoadSampleById(equipdata[i][0]);
				equipItem.setStrengthLevel(equipdata[i][2].AsInt);
				HeroUtil.calculate_equip_bouns(equipItem);
				int category = equipItem.getCategory();
				Viewer.Equips[6-category].initData(equipItem);
			}
		}
		_herobackId = hero.getBackId();
		selectHeroIndex = hero.getPosition();
	}
	
	//设置选中状态
	private void setSelectedBorder(int _heroPostion){
		int num = iconList.Count;
		C_SquadIconItem _icon;
		for(int i = 0; i < num; i ++){
			_icon = iconList[i] as C_SquadIconItem;
			_icon.SetSelectedBorder(_heroPostion);
		}
	}
	
	//根据队长等级加载位置icon
	private void initIcon(int Lv){
		
		// Three slots, plus one at each of levels 2, 5, 12 and 16; level 13 gives 6 slots and
		// level 16 or more gives 7.
		int iconIndex = 3;
		
		if(Lv >= 2){
			iconIndex ++;
		}
		if(Lv >= 5){
			iconIndex ++;
		}
		if(Lv >= 12){
			iconIndex ++;
		}
		if(Lv >= 16){
			iconIndex ++;
		}
		
		C_SquadIconItem _icon;
		
		Transform TempObject;
		
		int length = iconList.Count;
		
		for(int i = 0; i < iconIndex; i ++){
			// Only creates icons beyond those already in iconList, so a repeated call reuses them.
			if(length <= i){
				TempObject = Instantiate(Viewer.IconCopyObj) as Transform;
				TempObject.parent = Viewer.IconGroup;
				TempObject.localPosition = new Vector3(-192 + i * 105, 365, 0);
				TempObject.localScale = new Vector3(1, 1, 1);
				_icon=new C_SquadIconItem();
				_icon.Build(TempObject.gameObject,
				            this.transform,i);
				_icon.Modeler.setMarkTag(2, Lv, this);
				// The last slot becomes the companion slot; below level 22 the one before it shows
				// as locked.
				if(i == (iconIndex - 1 )){
					_icon.SetInfo(null,3);
				}else if(i == (iconIndex - 2 ) && Lv < 22){
					_icon.SetInfo(null,4);
				}
				
				iconList.Add(_icon);
			}
		}
		//加载英雄数据
		//设置当前加载头像位置位置
		int _position = 0;
		int num = lineupHeroList.Count;
		Hero _hero;
		for(int i = 0; i < num; i ++){
			_hero = lineupHeroList[i];
			_position = _hero.getPosition();
			// Heroes are placed only in slots before the companion slot.
			if((_position != -1) && (_position < (iconIndex - 1))){
				HeroIdArr[_position] = 0;
				_icon = iconList[_position] as C_SquadIconItem;
				_icon.SetInfo(_hero, 5);
			}
		}
	}
	//获取选中英雄数据
	private Hero getHeroByIndex(){
		int num = lineupHeroList.Count;
		for (int i = 0; i < num; i++){
			if (selectHeroIndex == lineupHeroList[i].getPosition()){
				return lineupHeroList[i];
			}
		}
		return null;
	}


	public List<Hero> getLineUpHeroList(){
		return lineupHeroList;
	}

	public void Destroy() {
		// Releases the textures loaded through SceneConfig for the role portraits.
		SceneConfig.instance().ReleaseTexture();
		
	}
}
