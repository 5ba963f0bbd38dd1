/*
 * Model for one mystical people row. It shows the cost, the remaining count and a reward icon, and
 * a click on the row's button passes the row's position to the C_MysticalPeople control.
 */
using UnityEngine;
using SimpleJSON;


public class M_MysticalPeopleItem : ModelBase {
	public C_MysticalPeopleItem Controler;
	public V_MysticalPeopleItem Viewer;
	private int index;
	private string heroId;

	public void init ()
	{
		Viewer.ChangeBtn.onClick.Add (new EventDelegate(this, "change_on_click",new EventData(this)));
	}


	public void setInfo(JSONNode jsonData,int index){
		// The position given by the parent list is what change_on_click sends back.
		this.index = index;
		Viewer.NeedCost.text = jsonData ["needcost"];
		refreshButton (jsonData ["max"]);
		Transform _item = Instantiate(Viewer.Item) as Transform;
		_item.parent = Viewer.transform;
		_item.localScale = Vector3.one;
		_item.localPosition = new Vector3(-150,8,0);
		C_CommonIcon commonIcon = new C_CommonIcon();
		commonIcon.Build(_item.gameObject,transform);
		commonIcon.Modeler.setRewardInfo(jsonData["rewards"]);
	}


	void change_on_click(){
		// The list model's on_click_change turns this position into a server request.
		_root.MVCManagerInc.send ("C_MysticalPeople", "on_click_change", index);
	}

	public void refreshButton(string max){
		// A count of exactly "0" greys the row and turns off its collider so it can't be clicked.
		// The count label is updated in every case.
		if(max == "0"){
			Viewer.Gray.ChangeGrey();
			Viewer.ChangeBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		Viewer.Max.text = "兑换次数:" + max;
	}

	/// <summary>
	/// 展开英雄信息,记录英雄id
	/// </summary>
	void icon_on_click(){
		Hero hero = _root.heroService.LoadSampleById(heroId);
		C_HeroInfo heroInfo = new C_HeroInfo ();
		_root.MVCManagerInc.add_control ("C_HeroInfo", heroInfo);
		heroInfo.Modeler.SetInfo (hero, 3);
	}
}
