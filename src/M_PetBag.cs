/*
 * Drives the pet bag screen, which has two tabs: owned pets and pet patches. init binds view
 * buttons to handler methods by name and subscribes to two server replies, each with an error
 * variant. It also fills the patch tab from local bag data. The pet tab is filled when a Php_26_1
 * reply arrives. Expanding the bag shows a priced confirmation and sends request 13-2. The
 * Php_13_2 reply then updates the shared user info and the capacity label. petCount and bagContent
 * are kept together so callers can ask whether the bag is full.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_PetBag : ModelBase {
	public V_PetBag Viewer;
	public C_PetBag Controler;
	
	/// <summary>
	/// Number of pets last loaded into the pet tab; only petListInit sets it.
	/// </summary>
	private int petCount = 0;
	/// <summary>
	/// Bag capacity, computed as bought expansions times 5 plus 20; for example, 2 purchases give
	/// 30 slots.
	/// </summary>
	private int bagContent;

	public M_PetBag()
	{
	}

	/// <summary>
	/// The string names passed here and to asyn_add match method names in this class, so renaming a
	/// handler also means changing its string.
	/// </summary>
	public void init()
	{
		//add listener
		Viewer.ReturnBtn.onClick.Add( new EventDelegate(this, "on_ReturnBtn_click" ,new EventData(this,null)));
		Viewer.ExpandBag.onClick.Add( new EventDelegate(this, "on_ExpandBag_click" ,new EventData(this,null)));
		Viewer.BagBtn.onClick.Add( new EventDelegate(this, "on_BagBtn_click" ,new EventData(this,null)));
		Viewer.PatchBtn.onClick.Add( new EventDelegate(this, "on_PatchBtn_click" ,new EventData(this,null)));
		Viewer.ExpandBtn.onClick.Add( new EventDelegate(this, "on_ExpandBtn_Click" ,new EventData(this,null)));

		EventCenter.instance().asyn_add(this, "Php_13_2");
		EventCenter.instance().asyn_add(this, "Php_13_2_error");
		EventCenter.instance().asyn_add(this, "Php_26_1");
		EventCenter.instance().asyn_add(this, "Php_26_1_error");

		// Patches come from local bag data and are listed at once, while pets arrive later with
		// the Php_26_1 reply.
		patchListInit ();
	}

	/// <summary>
	/// Removes the four server subscriptions that init added, so later replies no longer reach this
	/// object.
	/// </summary>
	public void Destroy ()
	{
		EventCenter.instance().remove(this, "Php_13_2");
		EventCenter.instance().remove(this, "Php_13_2_error");
		EventCenter.instance().remove(this, "Php_26_1");
		EventCenter.instance().remove(this, "Php_26_1_error");
	}

	/// <summary>
	/// Expects the reply to hold an array under content.petlist, which is passed straight to
	/// petListInit.
	/// </summary>
	public void Php_26_1(EventData e)
	{
		JSONNode i = e.Data as JSONNode;
		JSONNode content = i ["content"];
		JSONArray petList = content ["petlist"] as JSONArray;
		petListInit (petList);
	}

	public void Php_26_1_error(EventData e)
	{
	}
	
	public void on_ReturnBtn_click(EventData e)
	{
		// Closes the screen by asking the MVC manager to remove the controller registered under
		// this name.
		_root.MVCManagerInc.del_control("C_PetBag");
	}
	
	public void on_ExpandBag_click(EventData e)
	{
	}
	
	/// <summary>
	/// Switches to the pets tab and scrolls its list back to the start.
	/// </summary>
	public void on_BagBtn_click(EventData e)
	{
		Viewer.PatchT.active = false;
		Viewer.BagT.active = true;
		Viewer.PetScrollView.ResetPosition();
	}
	
	/// <summary>
	/// Switches to the patch tab and resets that list's scroll position.
	/// </summary>
	public void on_PatchBtn_click(EventData e)
	{
		Viewer.BagT.active = false;
		Viewer.PatchT.active = true;
		Viewer.PatchScrollView.ResetPosition();
	}

	/// <summary>
	/// Sorts the list in place, then builds one item per pet and writes the count/capacity label.
	/// </summary>
	public void petListInit(JSONArray _petList)
	{
		//重新排序,在猎取中的宠物排到前面
		JSONNode temp;
		// sort is the next front slot. Each pet whose position is not -1 is moved there, and the
		// entries between shift down by one, so both groups keep their original order. For
		// example, positions [-1, 3, -1, 0] become [3, 0, -1, -1].
		int sort = 0;
		for (int i = 0; i < _petList.Count; i++) 
		{
			temp = _petList[i];
			int position = temp["position"].AsInt;
			if( position != -1)
			{
				temp = _petList[i];
				for( int j = i ; j > sort ; j--)
				{
					_petList[j] = _petList[j-1];
				}
				_petList[sort] = temp;
				sort++;
			}
		}

		setTopInfo ();
		int size = _petList.Count;
		petCount = size;
		// For example, bagbuy.pets = 2 and 12 pets give the label "12/30".
		bagContent = _root.UserInfo ["bagbuy"] ["pets"].AsInt * 5 + 20;

		Viewer.BagContent.text = petCount.ToString () + "/" + bagContent.ToString ();

		for(int i = 0 ; i < size ; i++)
		{
			JSONNode petData = _petList[i] ;
			// Each item is a clone of the template, parented to the grid with zeroed local
			// position and unit scale. The grid then places it, and the item's model is built
			// under this object.
			Transform tmp = Instantiate(Viewer.PetListItemT) as Transform;
			tmp.name = "item" + i;
			tmp.parent = Viewer.PetListGrid.transform;
			tmp.localPosition = Vector3.zero;
			tmp.localScale = Vector3.one;
			
			C_PetItem controller = new C_PetItem();
			controller.Build(tmp.gameObject,this.transform);
			controller.Modeler.setBagPetItem(petData);
		}
		
		// Reposition runs once after all children are added, so the grid lays them out in one
		// pass.
		Viewer.PetListGrid.Reposition(); 
	}
	
	public void patchListInit()
	{
		setTopInfo ();

		// If there are no pet pieces, the loop adds nothing and the grid stays empty.
		List<Goods> tmp = _root.BagDataInc.getPetPiece ();
		int size = tmp.Count;
		
		for(int i = 0 ; i < size ; i++)
		{
			Goods goods = tmp[i];
			Transform temp = Instantiate(Viewer.PatchListItemT) as Transform;
			temp.name = "item" + i;
			temp.parent = Viewer.PatchListGrid.transform;
			temp.localPosition = Vector3.zero;
			temp.localScale = Vector3.one;
			
			C_PetItem controller = new C_PetItem();
			controller.Build(temp.gameObject,this.transform);
			controller.Modeler.setPatchPetItem(goods);
		}
		
		Viewer.PatchListGrid.Reposition(); 
	}
	
	void on_ExpandBtn_Click(EventData e)
	{
		// The confirmation panel is parented to the NGUI root. The price grows with past
		// purchases: (pets + 1) × 25, so the third purchase (pets = 2) costs 75.
		Transform tip = Instantiate(Viewer.TipsPanelT) as Transform;
		tip.parent = SceneConfig.instance().NGUIRoot;
		tip.localScale = Vector3.one;
		tip.localPosition = Vector3.zero;
		TipPanel script = tip.GetComponent<TipPanel> ();
		script.confirm = new TipPanel.ConfirmCallBack (on_Confirm_Click);
		script.init ("提示", "购买5个宠物背包携带上限，需要花费" + (_root.UserInfo ["bagbuy"] ["pets"].AsInt + 1) * 25 + "钻石");
	}
	
	/// <summary>
	/// Runs only when the tip panel's confirm callback fires; the result arrives through Php_13_2.
	/// </summary>
	void on_Confirm_Click()
	{
		//发送数据
		JSONNode expandBagNode = new JSONClass ();
		expandBagNode ["code"] = "13-2";
		expandBagNode ["data"] = new JSONClass ();
		expandBagNode ["data"] ["index"] = "7";
		_root.NetProxyInc.send_to_socket_php (expandBagNode,true);
	}

	/// <summary>
	/// On code 0, refreshes the purse and copies the new bagsize and bagbuy into the shared user
	/// info before redrawing the top bar.
	/// </summary>
	public void Php_13_2(EventData e)
	{
		int code = (e.Data as JSONNode)["code"].AsInt;
		
		if( code == 0)
		{
			JSONNode content = ( e.Data as JSONNode)["content"];
			_root.RefreshPurse( content["purse"] );
			_root.UserInfo["bagsize"] = content["userinfo"]["bagsize"];
			_root.UserInfo["bagbuy"] = content["userinfo"]["bagbuy"];
			setTopInfo();
			SceneConfig.instance().show_systemTips("扩充成功！");
		}
		// Runs for every code. On a failure, bagbuy is unchanged, so the label keeps its old
		// capacity.
		bagContent = _root.UserInfo ["bagbuy"] ["pets"].AsInt * 5 + 20;
		Viewer.BagContent.text = petCount.ToString () + "/" + bagContent.ToString ();
	}
	
	public void Php_13_2_error(EventData e)
	{
	}

	/// <summary>
	/// Top bar values are read from the shared user info, so they show whatever was stored there
	/// last.
	/// </summary>
	public void setTopInfo()
	{
		JSONNode user = _root.UserInfo;
		Viewer.UserFightPoint.text = user["strength"];
		Viewer.Copper.text = user["copper"];
		Viewer.Coin.text = user["gold"];
	}

	/// <summary>
	/// Reports full when the count reaches capacity; for example, 30/30 returns true and 29/30
	/// returns false.
	/// </summary>
	public bool petBagContentOverflow()
	{
		if( petCount >= bagContent)
			return true;
		return false;
	}
}
