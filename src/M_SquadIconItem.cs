/*
 * A squad slot icon that shows one of several looks chosen by SetInfo and routes its button
 * clicks. When markTag is 2, icon clicks go to the M_ViewOtherSquad passed in through setMarkTag.
 * Otherwise they go to the M_Squad model registered as "C_Squad". The lock level text depends on
 * userLv, which setMarkTag may supply.
 */
using UnityEngine;
public class M_SquadIconItem : ModelBase {
	public V_SquadIconItem Viewer;
	public C_SquadIconItem Controler;
	private string heroId;
	private string backId;
	private int heroIndex;
	private int markTag;
	private int userLv;
	private M_ViewOtherSquad viewerModeler;
	/// <summary>
	/// Sets userLv to -1 so getNextJiesuoLv falls back to the logged-in user's level until
	/// setMarkTag gives a positive level.
	/// </summary>
	public void init(int _index){
		
		heroIndex = _index;

		userLv = -1;
		
		EventCenter.instance().asyn_add(this,"Php_17_1");
		EventCenter.instance().asyn_add(this,"Php_17_1_error");
		Viewer.IconBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,"IconBtn")));
		Viewer.AddBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,"AddBtn")));
		Viewer.XiaohuobanBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,"XiaohuobanBtn")));
		Viewer.JiesuoBtn.onClick.Add(new EventDelegate(this,"on_jiesuo_click",new EventData(this,null)));
	}
	public void Destroy() {
		
	}
	public void on_click(EventData e) {
		switch(e.Name) {
		case "IconBtn":
			// Clicking the slot that already shows the selection border does nothing.
			if(Viewer.HoverObj.activeSelf){
				return;
			}
			// markTag 2 marks an icon built for viewing another player's squad, so adding heroes
			// and opening the companion screen are blocked there.
			if(markTag == 2){
				viewerModeler.heroChanged(heroIndex);
			}else{
				(_root.MVCManagerInc.get_model("C_Squad") as M_Squad).heroChanged(heroIndex);
			}
			break;
		case "AddBtn":
			if(markTag != 2){
				(_root.MVCManagerInc.get_model("C_Squad") as M_Squad).heroAdd(heroIndex);
			}
			break;
		case "XiaohuobanBtn":
			// backId is "-2" only after SetInfo with state 3, the companion slot.
			if("-2" == backId  && markTag != 2){
				(_root.MVCManagerInc.get_model("C_Squad") as M_Squad).OnFetter();
			}
			break;
		default:
			break;
		}
	}
	private void on_jiesuo_click() {
		if(markTag != 2){
			SceneConfig.instance().show_systemTips(getNextJiesuoLv().ToString() + "级开启");
		}
	}
	/// <summary>
	/// Returns the first threshold above the level: level 7 gives 18, level 1 gives 2, and any
	/// level of 24 or more gives 30.
	/// </summary>
	private int getNextJiesuoLv() {
		//level Require
		int curLv = 0 < userLv ? userLv : _root.UserInfo["level"].AsInt;
		if(curLv < 2){
			return 2;
		}else if(curLv < 5){
			return 5;
		}else if(curLv < 18){
			return 18;
		}else if(curLv < 24){
			return 24;
		}else{
			return 30;
		}
	}
	/// <summary>
	/// State 2 shows the add button, 3 the companion slot, 4 a locked slot with its unlock level,
	/// and 5 a hero portrait with a star-based background; other values change nothing.
	/// </summary>
	public void SetInfo(Hero hero, int state) {
		if(state == 3){

			Viewer.AddObj.SetActive(false);
			Viewer.Icon.gameObject.SetActive(false);
			Viewer.JiesuoBtn.gameObject.SetActive(false);
			Viewer.XiaohuobanObj.SetActive(true);
			heroId = "-1";
			backId = "-2";
		}else if(state == 4){
			
			Viewer.AddObj.SetActive(false);
			Viewer.JiesuoIcon.spriteName = "suo";
			Viewer.Icon.gameObject.SetActive(false);
			Viewer.JiesuoLevel.text = getNextJiesuoLv() + "级解锁";
			backId = "-1";
		}else if(state == 5){
		
			heroId = hero.getId();
			backId = hero.getBackId();
			Viewer.AddObj.SetActive(false);
			Viewer.JiesuoBtn.gameObject.SetActive(false);
			Viewer.Icon.gameObject.SetActive(true);
			Viewer.Icon.spriteName = hero.getHeadpic();

			Viewer.IconBg.spriteName = HeroUtil.getSquadIconBgSpriteName(hero.getStars());
		}else if(state == 2){
			Viewer.AddObj.SetActive(true);
			Viewer.Icon.gameObject.SetActive(false);
		}
	}
	public void setMarkTag(int _markTag, int _userLv, M_ViewOtherSquad _modeler){
		viewerModeler = _modeler;
		userLv = _userLv;
		markTag = _markTag;
	}
	/// <summary>
	/// Called on every icon with the same index, so exactly the matching slot shows HoverObj.
	/// </summary>
	public void SetSelectedBorder(int _index){
		if(_index == heroIndex){
			Viewer.HoverObj.SetActive(true);
		}else{
			Viewer.HoverObj.SetActive(false);
		}
	}
}
