/*
 * Runs a six-slot pet screen. init wires the buttons, subscribes to server replies and sends the
 * 26-1 request. Its reply, Php_26_1, builds the slot pages and fills positionTypes, positionPetId
 * and positionPetInfo for each slot, then hooks the centering callback. OnCenterCallback sets
 * mIndex from the centered page's name, and every request builder, the food list, the skill list
 * and the buff rows read that index as the current slot. Several reply handlers push returned
 * items or pets into the bag data and then request 26-1 again, so the view is redrawn from the
 * server's state. Local SQLite tables supply pet art, stars, skill caps, level-up experience and
 * buff labels.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;


public class M_PetMain : ModelBase {

	public V_PetMain Viewer;
	public C_PetMain Controler;
	//0 对应空 1 对应有 2 对应未开启
	private int[] positionTypes;
	/// <summary>
	/// The id held for each slot is sent as user_pet_id in the 26-4, 26-5, 26-7, 26-9 and 26-11
	/// requests; setAfterUnloadInfo sets it back to 0.
	/// </summary>
	private int[] positionPetId;
	/// <summary>
	/// Holds the server record for each slot. An empty slot holds a bare JSONNode, and the code
	/// detects it by its ToString() being "JSONNode".
	/// </summary>
	private JSONArray positionPetInfo;
	/// <summary>
	/// Whole petlist from the latest 26-1 reply, handed to the bag, pet-list and detail
	/// controllers.
	/// </summary>
	private JSONArray petListInfo;
	/// <summary>
	/// Copy of mIndex; picks which page gets the pet art and which slot the pet-list controller is
	/// opened for.
	/// </summary>
	private int currentPosition;
	/// <summary>
	/// Slot of the centered page, parsed from the page name in OnCenterCallback; every action on
	/// the current pet reads it.
	/// </summary>
	private int mIndex;
	/// <summary>
	/// Slot most recently set to fight by on_GoFightBtn_click.
	/// </summary>
	private int positionMark;
	private List<C_PetFoodsItem> PetFoodsList;
	private List<C_PetIcon> AllPets;
	//武将最多可领悟技能数 及 每个技能最高等级
	private int maxSkillNum;
	private int maxSkillLevel;
	private int currentPetLevel;

	private List<C_PetSkillItem> allSkills;
	private JSONArray user_pet_ids;
	/// <summary>
	/// Skill point text for the chosen sacrifice; Php_26_5 quotes it in its tip.
	/// </summary>
	private string skillP;
	/// <summary>
	/// Lets setAllPetShow build the icon list only once.
	/// </summary>
	private bool whetherFirstTime=true;
	/// <summary>
	/// Equals 1 only until the first 26-1 reply stores firstPageNum.
	/// </summary>
	private int firstCome=1;
	private int openedPage; 
	/// <summary>
	/// Opened-slot count the page grid was last built for; each new maxpet is compared with it so
	/// only new pages are created.
	/// </summary>
	private int firstPageNum;
	/// <summary>
	/// Counts 26-1 replies; the full page build runs only when it is 1.
	/// </summary>
	private int first = 0;
	/// <summary>
	/// Key of the unlock button taken from the click's EventData, which init builds from the loop
	/// index; the prompt text and the cost check both switch on it.
	/// </summary>
	private string clickOne;


	/// <summary>
	/// Arrays and lists are created before the subscriptions and before petInfoRequest because the
	/// 26-1 reply writes into them.
	/// </summary>
	public void init(){
		Viewer.EatBtn.onClick.Add (new EventDelegate(this,"on_EatBtn_click",new EventData(this,null)));				
		Viewer.FeedBtn.onClick.Add (new EventDelegate(this,"on_FeedBtn_click",new EventData(this,null)));	
		Viewer.LearnSkillBtn.onClick.Add (new EventDelegate(this,"on_LearnSkillBtn_click",new EventData(this,null)));				
		Viewer.PetBagBtn.onClick.Add (new EventDelegate(this,"on_PetBagBtn_click",new EventData(this,null)));	
		Viewer.AvatorBtn.onClick.Add (new EventDelegate(this,"on_AvatorBtn_click",new EventData(this,null)));				
		Viewer.CloseAvator.onClick.Add (new EventDelegate(this,"on_CloseAvator_click",new EventData(this,null)));	
		Viewer.EatReturnBtn.onClick.Add (new EventDelegate(this,"on_EatReturnBtn_click",new EventData(this,null)));				
		Viewer.EatExecuteBtn.onClick.Add (new EventDelegate(this,"on_EatExecuteBtn_click",new EventData(this,null)));	
		Viewer.FeedReturnBtn.onClick.Add (new EventDelegate(this,"on_FeedReturnBtn_click",new EventData(this,null)));				
		Viewer.OneKeyFeedBtn.onClick.Add (new EventDelegate(this,"on_OneKeyFeedBtn_click",new EventData(this,null)));	
		Viewer.SkillReturnBtn.onClick.Add (new EventDelegate(this,"on_SkillReturnBtn_click",new EventData(this,null)));				
		Viewer.ResettingBtn.onClick.Add (new EventDelegate(this,"on_ResettingBtn_click",new EventData(this,null)));	
		Viewer.LearnExecuteBtn.onClick.Add (new EventDelegate(this,"on_LearnExecuteBtn_click",new EventData(this,null)));				
		Viewer.GoFightBtn.onClick.Add (new EventDelegate(this,"on_GoFightBtn_click",new EventData(this,null)));				
		Viewer.AddSacrifctBtn.onClick.Add (new EventDelegate(this,"on_AddSacrifctBtn_click",new EventData(this,null)));
		Viewer.PetDetailCloseBtn.onClick.Add (new EventDelegate(this,"on_PetDetailCloseBtn_click",new EventData(this,null)));

		// AddPets 0-5 open the pet list for placing a pet and 6-11 open the detail view; both
		// handlers act on the current slot, not on the button's index.
		for (int i=0; i<6;i++) {
			Viewer.AddPets[i].onClick.Add (new EventDelegate(this,"on_AddPets1_click",new EventData(this,null)));
		}

		for (int i=6; i<12; i++) {
			Viewer.AddPets[i].onClick.Add (new EventDelegate(this,"on_AddPets2_click",new EventData(this,null)));
		}

		// Each unlock button carries its index as a string so one handler can tell them apart; the
		// prompt switch covers "1" to "5".
		for(int i=0;i<6;i++){
			Viewer.Unlocks[i].onClick.Add(new EventDelegate(this,"on_Unlock_click",new EventData(this,i.ToString())));
		}


		positionTypes = new int[6]; 
		positionPetId = new int[6];

		// Placeholder nodes keep every slot indexable before any pet arrives and mark the slot
		// empty.
		positionPetInfo  = new JSONArray ();
		positionPetInfo [0] = new JSONNode ();
		positionPetInfo [1] = new JSONNode ();
		positionPetInfo [2] = new JSONNode ();
		positionPetInfo [3] = new JSONNode ();
		positionPetInfo [4] = new JSONNode ();
		positionPetInfo [5] = new JSONNode ();

		PetFoodsList=new List<C_PetFoodsItem>();
		AllPets = new List<C_PetIcon> ();
		allSkills=new List<C_PetSkillItem>();

		// Single-entry array holding the sacrifice pet id for the 26-5 request; a bare JSONNode
		// means no sacrifice has been picked.
		user_pet_ids = new JSONArray();
		user_pet_ids[0] = new JSONNode ();

		// The event names match the handler methods below; 26-11 and 26-12 have no error
		// subscription.
		EventCenter.instance().asyn_add(this,"Php_26_1");
		EventCenter.instance().asyn_add(this,"Php_26_1_error");
		EventCenter.instance().asyn_add(this,"Php_26_2");
		EventCenter.instance().asyn_add(this,"Php_26_2_error");
		EventCenter.instance().asyn_add(this,"Php_26_3");
		EventCenter.instance().asyn_add(this,"Php_26_3_error");
		EventCenter.instance().asyn_add(this,"Php_26_4");
		EventCenter.instance().asyn_add(this,"Php_26_4_error");
		EventCenter.instance().asyn_add(this,"Php_26_5");
		EventCenter.instance().asyn_add(this,"Php_26_5_error");
		EventCenter.instance().asyn_add(this,"Php_26_6");
		EventCenter.instance().asyn_add(this,"Php_26_6_error");
		EventCenter.instance().asyn_add(this,"Php_26_7");
		EventCenter.instance().asyn_add(this,"Php_26_7_error");
		EventCenter.instance().asyn_add(this,"Php_26_9");
		EventCenter.instance().asyn_add(this,"Php_26_9_error");
		EventCenter.instance().asyn_add(this,"Php_26_11");
		EventCenter.instance().asyn_add(this,"Php_26_12");

		// The first 26-1 reply builds the slot pages, while the top bar is filled from cached user
		// info right away.
		petInfoRequest ();
		setTopInfo ();
}

	/// <summary>
	/// Mirrors init's subscriptions one for one, then releases textures through SceneConfig, the
	/// same object setPetInfo loads pet art through.
	/// </summary>
	public void Destroy(){
		EventCenter.instance().remove(this,"Php_26_1");
		EventCenter.instance().remove(this,"Php_26_1_error");
		EventCenter.instance().remove(this,"Php_26_2");
		EventCenter.instance().remove(this,"Php_26_2_error");
		EventCenter.instance().remove(this,"Php_26_3");
		EventCenter.instance().remove(this,"Php_26_3_error");
		EventCenter.instance().remove(this,"Php_26_4");
		EventCenter.instance().remove(this,"Php_26_4_error");
		EventCenter.instance().remove(this,"Php_26_5");
		EventCenter.instance().remove(this,"Php_26_5_error");
		EventCenter.instance().remove(this,"Php_26_6");
		EventCenter.instance().remove(this,"Php_26_6_error");
		EventCenter.instance().remove(this,"Php_26_7");
		EventCenter.instance().remove(this,"Php_26_7_error");
		EventCenter.instance().remove(this,"Php_26_9");
		EventCenter.instance().remove(this,"Php_26_9_error");
		EventCenter.instance().remove(this,"Php_26_11");
		EventCenter.instance().remove(this,"Php_26_12");

		SceneConfig.instance ().ReleaseTexture ();
	}

	//协议请求
	public void petInfoRequest(){
		// Requests the full pet state; many handlers call this after an action so Php_26_1 redraws
		// from the reply.
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-1";
		_sendObject["data"]=string.Empty;
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
	}

	/// <summary>
	/// This builder and the three below target the pet in the centered slot through
	/// positionPetId[mIndex].
	/// </summary>
	public void petGoFightRequest(){
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-4";
		_sendObject["data"]=new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt=positionPetId [mIndex];
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
	}

	public void petEatRequest(){
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-5";
		_sendObject["data"]=new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt=positionPetId [mIndex];
		_sendObject["data"]["user_pet_ids"]=user_pet_ids;
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
		// The fresh placeholder makes on_EatExecuteBtn_click refuse a repeat press until
		// setEatPetInfo stores a new pick.
		user_pet_ids [0] = new JSONNode ();
	}

	public void petLearnSkillRequest(){
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-7";
		_sendObject["data"]=new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt=positionPetId [mIndex];
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
	}

	public void petSkillResetRequest(){
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-9";
		_sendObject["data"]=new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt=positionPetId [mIndex];
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
	}

	#region  协议回调

	public void Php_26_1(EventData e){
		JSONNode _sprReceiveContent = ((JSONNode)e.Data)["content"];

		// maxpet is the number of opened slots; slots from that index up to 5 are locked.
		int mOpenPage=_sprReceiveContent [ "petinfo" ] [ "maxpet" ].AsInt;
		openedPage = mOpenPage;

		// Only the first reply records the opened count as the baseline for later page building.
		if (firstCome == 1) {
			firstPageNum = mOpenPage;
			firstCome++;
		}

		first++;

		Transform mCreateNPCT;
		Transform mParent =  Viewer.PetPageGrid.transform;
		// Fewer than six slots opened and all six are handled apart. In both branches the first
		// reply builds the pages from 0, and a later reply with a larger count adds only the new
		// pages.
		if (openedPage != 6) {
			// Example: maxpet 2 marks slots 2-5 as type 2, and slot 2 is the next one the player
			// can unlock.
			for (int i = mOpenPage; i < 6; i++) {			
				positionTypes[i] = 2;
			}
			if (mOpenPage != firstPageNum) {
				// Example: with baseline 2, pages 0-2 already exist, so maxpet 3 creates only
				// position3 and moves the baseline to 3.
				for (int i = firstPageNum + 1; i < mOpenPage + 1; i++) {	
					Viewer.Positions [i].active = true;
					mCreateNPCT = Instantiate (Viewer.PetPageNullT) as Transform;
					mCreateNPCT.name = "position" + i;
					mCreateNPCT.parent = mParent;
					// Pages sit 640 units apart. The name suffix is the slot index that
					// OnCenterCallback parses back.
					mCreateNPCT.localPosition = new Vector3 (640 * i, 0, 0);
					mCreateNPCT.localScale = Vector3.one;
					firstPageNum = mOpenPage;
				}

			}else if (first == 1) {
				// The first build makes opened+1 pages. Example: maxpet 2 gives position0 to
				// position2, and the last of these is the locked page.
				for (int i = 0; i < firstPageNum + 1; i++) {
					Viewer.Positions [i].active = true;			
					mCreateNPCT = Instantiate (Viewer.PetPageNullT) as Transform;
					mCreateNPCT.name = "position" + i;
					mCreateNPCT.parent = mParent;
					mCreateNPCT.localPosition = new Vector3 (640 * i, 0, 0);
					mCreateNPCT.localScale = Vector3.one;
				}
			}
			Viewer.PetPageGrid.Reposition ();
			// The page at the opened count is the locked one, so its empty-slot graphic is hidden.
			Viewer.NullPetsT[mOpenPage].active = false;
		} else {
			// With all six opened, a later increase adds pages from baseline+1 to 5. Example:
			// baseline 4 adds position5.
			if(mOpenPage!=firstPageNum){
				for (int i = firstPageNum+1; i < 6; i++) {		
					Viewer.Positions [i].active = true;
					mCreateNPCT = Instantiate (Viewer.PetPageNullT) as Transform;
					mCreateNPCT.name = "position" + i;
					mCreateNPCT.parent = mParent;
					mCreateNPCT.localPosition = new Vector3 (640 * i, 0, 0);
					mCreateNPCT.localScale = Vector3.one;
					firstPageNum=mOpenPage;
				}
			}else if(first==1){
				for (int i = 0; i < 6; i++) {		
					Viewer.Positions [i].active = true;
					mCreateNPCT = Instantiate (Viewer.PetPageNullT) as Transform;
					mCreateNPCT.name = "position" + i;
					mCreateNPCT.parent = mParent;
					mCreateNPCT.localPosition = new Vector3 (640 * i, 0, 0);
					mCreateNPCT.localScale = Vector3.one;
				}
			}

			Viewer.PetPageGrid.Reposition ();
		}

		// Each pet goes through setPositionViewShow, which skips pets whose position is -1.
		JSONArray _itemsArray = _sprReceiveContent ["petlist"]as JSONArray;

		petListInfo=_itemsArray;

		int _petId;
		JSONNode _iteminfo;
		int _petPosiiton;
		int _count = _itemsArray.Count;
		for(int i=0;i<_count;i++){
			_iteminfo = _itemsArray[i];
			_petId = _iteminfo["id"].AsInt;
			_petPosiiton = _iteminfo["position"].AsInt;
			setPositionViewShow(_petPosiiton,_petId,_iteminfo);
		}
		// Recentering after the rebuild runs OnCenterCallback for the centered page, which
		// refreshes mIndex and the lower panels.
		Viewer.CenterOnChild.onCenter = OnCenterCallback;
		Viewer.CenterOnChild.Recenter ();

		// Counts slots that hold a real record with a position other than -1, and shows the count
		// as placed/opened, e.g. 2/3.
		int _currentPetCount = 0;
		JSONNode _currentPet;
		for(int i=0;i<6;i++){
			if(positionPetInfo[i].ToString()!="JSONNode"){
				_currentPet = positionPetInfo [i];
				int _currentPetPosition = _currentPet ["position"].AsInt;
				if (_currentPetPosition != -1) {
					_currentPetCount++;
				}
			}
		}


		// Hides the slot markers past the one locked page. Example: with openedPage 2, the loop
		// runs i=2..4 and hides Positions 3-5.
		for (int i = openedPage; i < 5; i++) {		
			Viewer.Positions [i+1].active = false;
		}

		//检测当前上阵角色个数
		Viewer.UplinePetCount.text = _currentPetCount.ToString () + "/" + mOpenPage.ToString ();
	}

	public void Php_26_1_error(EventData e){
	
	}

	public void Php_26_2(EventData e){
	
	}

	public void Php_26_2_error(EventData e){
	
	}

	public void Php_26_3(EventData e){
	
	}

	public void Php_26_3_error(EventData e){
	
	}

	public void Php_26_4(EventData e){
	
	}

	public void Php_26_4_error(EventData e){
	
	}

	public void Php_26_5(EventData e){
		// skillP is the value setEatPetInfo stored for the chosen sacrifice.
		SceneConfig.instance ().show_systemTips ("获得"+skillP+"技能点!");
	}

	public void Php_26_5_error(EventData e){
	
	}

	public void Php_26_6(EventData e){
		// Merges the returned items and pets into the bag data, then reloads the screen.
		JSONNode _sprReceiveContent = ((JSONNode)e.Data)["content"];
		JSONArray _itemList = _sprReceiveContent ["itemlist"] as JSONArray;
		JSONArray _petList = _sprReceiveContent ["petlist"] as JSONArray;
		_root.BagDataInc.analyseArrayDatas (_itemList,false);
		_root.BagDataInc.analyseArrayDatas (_petList,false);
		petInfoRequest ();
	}

	public void Php_26_6_error(EventData e){
	
	}

	public void Php_26_7(EventData e){
	
		// Only a failure type shows a tip; every type ends with a reload.
		JSONNode _sprReceiveContent = ((JSONNode)e.Data)["content"];
		JSONNode _pullData=_sprReceiveContent["pulldata"];
		int _openPosition;
		string _pullDataType =(string)_pullData ["type"];
		if(_pullDataType.Equals("failure")){
			SceneConfig.instance ().show_systemTips ("领悟失败");
			petInfoRequest ();
			return;
		}else if(_pullDataType.Equals("open")){
			_openPosition=_pullData["position"].AsInt;

		}else if(_pullDataType.Equals("active")){
		
		}else if(_pullDataType.Equals("levelup")){
			
		}
		petInfoRequest ();
	}

	public void Php_26_7_error(EventData e){
	
	}
	public void Php_26_9(EventData e){
		// Skill reset reply: updates the pets and the purse, redraws the top bar, then reloads.
		JSONNode _sprReceiveContent = ((JSONNode)e.Data)["content"];
		JSONArray _petList = _sprReceiveContent ["petlist"] as JSONArray;
		_root.BagDataInc.analyseArrayDatas (_petList,false);
		_root.RefreshPurse (_sprReceiveContent ["purse"]);
		setTopInfo ();
		petInfoRequest ();
	}
	public void Php_26_9_error(EventData e){
	
	}

	public void Php_26_11(EventData e){
		JSONNode _sprReceiveContent = ((JSONNode)e.Data)["content"];
		JSONArray _itemList = _sprReceiveContent ["itemlist"] as JSONArray;
		// The one-key feed reply updates the items, then reloads.
		_root.BagDataInc.analyseArrayDatas (_itemList,false);
		petInfoRequest ();
	}
	
	public void Php_26_12(EventData e){
		// The unlock reply carries nothing read here; the reload picks up the new maxpet.
		petInfoRequest ();
	}


	#endregion

	#region 视图显示

	//获得宠物食物列表
	public void getPetFoodsList(){
		// Goods of type 4 fill the food grid. Existing C_PetFoodsItem rows are reused, new ones
		// are built only past the pool's size, and surplus rows are hidden, not destroyed.
		// Example: 5 foods with 3 pooled rows reuses 3 and builds 2; a later call with 2 foods
		// hides rows 2-4.
		List<Goods> _foodList = _root.BagDataInc.getGoodsByType(4);
		int _length = _foodList.Count;
		int _i = 0;
		int _j = 0;
		int mXinxiLen=PetFoodsList.Count;

		C_PetFoodsItem _item;
		Transform mItemT;
		Transform mParent =  Viewer.FoodsGrid.transform;
		for(_i=0;_i<_length;_i++){
			if(_i<mXinxiLen){
				_item = PetFoodsList[_i];
				// Each row is bound to the centered slot's pet id, so feeding targets that pet.
				_item.Modeler.setGoodsInfo(_foodList[_i],positionPetId [mIndex]);
			}else{
				Goods _petFoodInfo = _foodList[_i];
				mItemT = Instantiate (Viewer.FoodsItem) as Transform;
				mItemT.name = "item"+_i;
				mItemT.parent = mParent;
				mItemT.localPosition = Vector3.zero;
				mItemT.localScale = Vector3.one;
				_item = new C_PetFoodsItem ();
				PetFoodsList.Add(_item);
				_item.Build (mItemT.gameObject,this.transform);
				_item.Modeler.setGoodsInfo(_petFoodInfo,positionPetId [mIndex]);
			}
			_item.setViewActive(true);
		}
			
		
		for(_j=_length;_j<mXinxiLen;_j++){
			 _item = PetFoodsList[_j];
				_item.setViewActive(false);
		}
		// Asks the grid to pack the visible rows on its next update.
		Viewer.FoodsGrid.repositionNow = true;
	}

	//宠物属性
	public void setPetInfo(JSONNode _petInfo){
		// Static data comes from sg_pet by pet_id; live values such as skill points, strength and
		// level come from the server record.
		int _petId=_petInfo["pet_id"].AsInt;
		Viewer.CurrentSkillPoint.text = (string)_petInfo ["skillpoint"];

		JSONNode _sqlInfo;
		string _sql="SELECT * FROM sg_pet WHERE id="+_petId;
		SQLiteQuery _qr = new SQLiteQuery(_root.ConnDBInc.DB,_sql);
		while(_qr.Step()){
			_sqlInfo = _qr.GetOneData();
			string _petIcon=(string)_sqlInfo["icon1"];
			//设置宠物立绘
			UITexture tex=Viewer.PetbgsT[currentPosition].GetComponent("UITexture") as UITexture;
			tex.mainTexture = SceneConfig.instance().LoadTexture("pet/"+_petIcon);		
			tex.MakePixelPerfect();

			Viewer.PetName.text=(string)_sqlInfo["name"];
			Viewer.MaxSkillNum.text=(string)_sqlInfo["maxskillnums"];
			Viewer.EachSkillMaxLevel.text=(string)_sqlInfo["maxskilllevel"];
			int _starLevel=_sqlInfo["stars"].AsInt;
			// The star level picks one of three badges and the name colour; any other value leaves
			// both as they were.
			if (_starLevel == 3) {
				Viewer.ThreeStarT.active = true;
				Viewer.FourStarT.active = false;
				Viewer.FiveStarT.active = false;
				Viewer.PetName.color = new Color (0, 1, 0, 1);
			} else if (_starLevel == 4) {
				Viewer.FourStarT.active = true;
				Viewer.ThreeStarT.active = false;
				Viewer.FiveStarT.active = false;
				Viewer.PetName.color = new Color (9 / 255.0f, 189 / 255.0f, 1.0f, 1);
			} else if (_starLevel == 5) {
				Viewer.FiveStarT.active = true;
				Viewer.ThreeStarT.active = false;
				Viewer.FourStarT.active = false;
				Viewer.PetName.color = new Color (1, 0, 1, 1f);
			}
			// These caps set how many skill slots setSkillShow lays out.
			maxSkillNum=_sqlInfo["maxskillnums"].AsInt;
			maxSkillLevel=_sqlInfo["maxskilllevel"].AsInt;
		}
		Viewer.PetFightPoint.text=(string)_petInfo["strength"];
		currentPetLevel=_petInfo["forwardlevel"].AsInt;
		Viewer.PetLevel.text=(string)_petInfo["forwardlevel"];
	}

	//Center on child
	private void OnCenterCallback(GameObject gameObj){
		// Page names are "position" plus the index, so Substring(8) skips the eight-letter prefix;
		// "position3" gives 3.
		mIndex=int.Parse(gameObj.name.Substring(8));
		currentPosition = mIndex;
		// Pages at or past the opened count show the unlock overlay.
		if (mIndex >= openedPage) {
			Viewer.PageOpensT [mIndex].active = true;
			Viewer.NullPetDesT.active = false;
		} else {
			Viewer.PageOpensT [mIndex].active = false;
		}

		int _type=positionTypes[mIndex];
		// Type 0 shows the empty-slot prompt, type 1 fills the pet panels, and type 2 hides both
		// for a locked slot.
		switch(_type){
			case 0:
			Viewer.NullPetsT[mIndex].active = true;
			Viewer.NullPetDesT.active=true;
			Viewer.BottomT.active=false;

			Viewer.StarsT.active=false;
			break;
		case 1:

			Viewer.NullPetDesT.active=false;
			Viewer.StarsT.active=true;
			Viewer.BottomT.active=true;
			setPetInfo(positionPetInfo[mIndex]);
			setSkillShow ();
			if (mIndex != positionMark) {
				Viewer.GoFightT.active = true;		
				Viewer.AlreadyFightT.active = false;
			} else {
				Viewer.GoFightT.active = false;
				Viewer.AlreadyFightT.active = true; 
			}

			// The server's battle flag decides the final fight state because it is applied after
			// the positionMark check.
			if (positionPetInfo[mIndex]["battle"].AsInt == 1) {				
				Viewer.GoFightT.active = false;		
				Viewer.AlreadyFightT.active = true;
			} else {				
				Viewer.GoFightT.active = true;		
				Viewer.AlreadyFightT.active = false;
			}
		break;
		case 2:
			Viewer.NullPetDesT.active=false;
			Viewer.NullPetsT[mIndex].active=false;
			Viewer.BottomT.active=false;
			break;
		}
			
		//显示食物列表
		getPetFoodsList ();
		//显示加成信息
		for (int i = 0; i < 12; i++) {
			// All twelve buff labels are cleared first so a slot without buffs shows none. Labels
			// 0-5 hold buff names and 6-11 hold their values.
			Viewer.PlusTypeAndValues [i].text = string.Empty;
		}
		// Only a slot with a pet goes on to the level and buff display.
		if (_type != 1) {
			return;
		}
		// Finds the level-up row through the pet's levelup_id. The row's lv(N+1) column is the
		// experience needed for the next level.
		string _sql="SELECT * FROM sg_levelup WHERE id=(SELECT levelup_id FROM sg_pet WHERE id="+positionPetInfo[mIndex]["pet_id"].AsInt+")";
		SQLiteQuery _qr = new SQLiteQuery(_root.ConnDBInc.DB,_sql);

		int _currentLevel=positionPetInfo[mIndex]["forwardlevel"].AsInt;
		Viewer.PetLevelupLevel.text=_currentLevel.ToString();
		while(_qr.Step()){
			JSONNode _sqlInfo = _qr.GetOneData();

			// Example: level 4 reads column lv5, and forwardexp 30 against 120 shows 30/120 and a
			// bar value of 0.25.
			string Expvalues = (string)_sqlInfo["lv" + (_currentLevel + 1).ToString()];
			string _curretExpValues = (string)positionPetInfo [mIndex] ["forwardexp"];
			Viewer.PetExpPercentText.text = _curretExpValues + "/" + Expvalues;
			Viewer.PetExpPercentValue.value = int.Parse (_curretExpValues) * 1.0f / int.Parse (Expvalues);
		}
		// The buff object is handled as JSON text. "[  ]" means no buffs; otherwise the outer
		// brackets are stripped and the entries split on commas.
		string petsBuffInfo = positionPetInfo [mIndex] ["buff"] ["buff"].ToString ();
		if (petsBuffInfo.Equals ("[  ]")) {
			return;
		}
		string buffcleanInfo=petsBuffInfo.Substring(1,petsBuffInfo.Length-2);
		string[] infoArr=buffcleanInfo.Split(","[0]);
		string _item="SELECT * FROM sg_affix WHERE A=";
		for(int i=0;i<infoArr.Length;i++){
			infoArr[i]=infoArr[i].Replace(" ","");
			string[] buffInfoArr=infoArr[i].Split(":"[0]);
			// Each entry looks like "12":"30" once spaces are removed. Cutting the quotes gives
			// the sg_affix A id, here 12, and the shown value +30.
			int _id=int.Parse(buffInfoArr[0].Substring(1,buffInfoArr[0].Length-2));
			_item+=_id;
			SQLiteQuery _qr2 = new SQLiteQuery(_root.ConnDBInc.DB,_item);
			_item="SELECT * FROM sg_affix WHERE A=";
			while(_qr2.Step()){
				JSONNode _sqlInfo = _qr2.GetOneData();
				// Entry i fills name label i and value label i+6, so the layout has room for six
				// entries.
				Viewer.PlusTypeAndValues[i].text = (string)_sqlInfo["B"]+":";
				Viewer.PlusTypeAndValues[i+6].text="+"+buffInfoArr[1].Substring(1,buffInfoArr[1].Length-2); 
			}
		}
	}

	//设置各位置显示信息
	public void setPositionViewShow(int _position,int _petId,JSONNode _petItemInfo){
		// A position of -1 means the pet is not placed in any slot.
		if (_position == -1) {
			return;
		}
		Viewer.NullPetsT[_position].active=false;
		Viewer.PetbgsT[_position].active=true;
		// Records the pet in all three per-slot arrays that the rest of the class reads.
		positionTypes[_position] = 1;
		positionPetId[_position] = _petId;
		positionPetInfo [_position] = _petItemInfo;

	}
	#endregion

	#region 鼠标事件

	//开启栏位
	public void on_Unlock_click(EventData e){
		// Shows a confirmation panel under the NGUI root; the key chooses the message now and the
		// cost rule on confirm.
		clickOne = e.Name;
		Transform _unlockT= Instantiate(Viewer.TipsPanelT) as Transform;
		_unlockT.parent=SceneConfig.instance().NGUIRoot;
		_unlockT.localScale=new Vector3(1,1,1);
		_unlockT.localPosition=new Vector3(0,0,0);
		TipPanel _tp=_unlockT.GetComponent<TipPanel>();  //拿到组件的引用
		_tp.confirm =  on_Confirm_Click2;
		switch(clickOne)
		{
		case "1":
			_tp.init("提示","开启上阵栏位需要花费钻石100或等级满45免费开启");
			break;
		case "2":
			_tp.init("提示","开启上阵栏位需要花费钻石300或等级满50免费开启");
			break;
		case "3":
			_tp.init("提示","开启上阵栏位需要花费钻石500或等级满60免费开启");
			break;
		case "4":
			_tp.init("提示","开启上阵栏位需要花费钻石600");
			break;
		case "5":
			_tp.init("提示","开启上阵栏位需要花费钻石800");
			break;
		}

	}

	private void on_Confirm_Click2(){
		// Keys "1" to "3" pass if the level reaches the threshold or the gold covers the cost.
		// Example: key "2" with level 48 and gold 250 is refused, while level 50 passes with any
		// gold. Keys "4" and "5" depend on gold alone.
		int lv = _root.UserInfo["level"].AsInt;
		int gold=_root.UserInfo["gold"].AsInt;
		switch(clickOne){
		case "1":
			if(lv<45 && gold<100){
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			break;
		case "2":
			if(lv<50 && gold<300){
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			break;
		case "3":
			if(lv<60 && gold<500){
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			break;
		case "4":
			if(gold<600){
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			break;
		case "5":
			if(gold<800){
				SceneConfig.instance().show_systemTips("钻石不足！");
				return;
			}
			break;
		}

		//开启栏位
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-12";
		_sendObject["data"]=string.Empty;
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);

		// Marks the centered slot as opened and empty ahead of the reload that the 26-12 reply
		// triggers.
		positionTypes[mIndex]=0;

	}

	//点击培养吞噬按钮
	public void on_EatBtn_click(EventData e){
		Viewer.BasicT.active=false;
		Viewer.EatT.active=true;
	}

	//点击培养喂养按钮
	public void on_FeedBtn_click(EventData e){
		Viewer.BasicT.active=false;
		Viewer.feedT.active=true;
	}

	//点击领悟技能按钮
	public void on_LearnSkillBtn_click(EventData e){
		Viewer.BasicT.active=false;
		Viewer.LearnSkillT.active=true;
	}

	//点击宠物背包
	public void on_PetBagBtn_click(EventData e){
		C_PetBag _c_petBag = new C_PetBag ();
		_root.MVCManagerInc.add_control("C_PetBag",_c_petBag);

		_c_petBag.Modeler.petListInit (petListInfo);
	}

	//点击上阵宠物
	public void on_AvatorBtn_click(EventData e){
		Viewer.AvatorT.active = true;
		setAllPetShow ();
	}

	//点击关闭上阵宠物
	public void on_CloseAvator_click(EventData e){
		Viewer.AvatorT.active = false;
	}

	//点击吞噬详细界面的返回按钮
	public void on_EatReturnBtn_click(EventData e){
		// Restores the sacrifice picker to its blank state and drops the stored sacrifice.
		Viewer.EatT.active = false;
		Viewer.BasicT.active = true;
		Viewer.PlusIconT.active = true;
		Viewer.SacrificePetPic.atlas = Viewer.Atlas[0];
		Viewer.SacrificePetPic.spriteName = "officer_2";
		Viewer.SelectedPetBg.active = false;
		Viewer.EatSkillPoint.text = string.Empty;
		user_pet_ids [0] = new JSONNode ();
	}

	//点击吞噬详细界面的执行按钮
	public void on_EatExecuteBtn_click(EventData e){
	
		// A bare placeholder means no sacrifice has been chosen yet.
		if(user_pet_ids[0].ToString()=="JSONNode"){
			SceneConfig.instance().show_systemTips("请选择要喂养的宠物！");
			return;
		}

		petEatRequest ();
		Viewer.PlusIconT.active = true;
		Viewer.SacrificePetPic.atlas = Viewer.Atlas[0];
		Viewer.SacrificePetPic.spriteName = "officer_2";
		Viewer.SelectedPetBg.active = false;
		Viewer.EatSkillPoint.text = string.Empty;
		// The reload is sent right after the eat request; skillP is not cleared, so Php_26_5 can
		// still quote it.
		petInfoRequest ();
	}

	//点击添加祭品按钮
	public void on_AddSacrifctBtn_click(EventData e){
		// Opens the pet list for the current slot and then calls setShowType on its model.
		C_PetList _c_petList = new C_PetList ();
		_root.MVCManagerInc.add_control("C_PetList",_c_petList);
		_c_petList.Modeler.petListInit (petListInfo,currentPosition,positionPetId[currentPosition],0);
		_c_petList.Modeler.setShowType ();
	}

	//点击喂养详细界面的返回按钮
	public void on_FeedReturnBtn_click(EventData e){
		Viewer.FoodsScrollView.ResetPosition ();
		Viewer.feedT.active = false;
		Viewer.BasicT.active = true;
	}

	//点击喂养详细界面的一键喂养按钮
	public void on_OneKeyFeedBtn_click(EventData e){
		// The reply arrives in Php_26_11.
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"]="26-11";
		_sendObject["data"]=new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt=positionPetId [mIndex];
		_root.NetProxyInc.send_to_socket_php(_sendObject,true);
	}

	//点击领悟技能详细界面的返回按钮
	public void on_SkillReturnBtn_click(EventData e){
		Viewer.LearnSkillT.active = false;
		Viewer.BasicT.active = true;
	}

	//点击领悟技能详细界面的重置按钮
	public void on_ResettingBtn_click(EventData e){
		
		// The reset is sent only after the player confirms in the tip panel.
		Transform _resetT= Instantiate(Viewer.TipsPanelT) as Transform;
		_resetT.parent=SceneConfig.instance().NGUIRoot;
		_resetT.localScale=new Vector3(1,1,1);
		_resetT.localPosition=new Vector3(0,0,0);
		TipPanel _tp=_resetT.GetComponent<TipPanel>();  //拿到组件的引用
		_tp.confirm =  on_Confirm_Click; //要执行的回调
		_tp.init("提示","重置需花费40金币，将把当前所学的领悟技能清空，并返还技能点，确定重置？");

	}

	private void on_Confirm_Click(){
		petSkillResetRequest ();
	}

	//点击领悟技能详细界面的开始领悟按钮
	public void on_LearnExecuteBtn_click(EventData e){
		petLearnSkillRequest ();
	}

	//点击设为出战
	public void on_GoFightBtn_click(EventData e){
		// Shows the fighting state at once; the reload then sets it again from the server's battle
		// flag.
		Viewer.GoFightT.active = false;
		Viewer.AlreadyFightT.active = true;
		positionMark = mIndex;
		petGoFightRequest ();
		petInfoRequest ();
	}

	//点击宠物详细信息关闭按钮
	public void on_PetDetailCloseBtn_click(EventData e){
		Viewer.PetDetailT.active = false;
		
	}
	//点击1-6上阵按钮
	public void on_AddPets1_click(EventData e){
		
		C_PetList _c_petList = new C_PetList ();
		_root.MVCManagerInc.add_control("C_PetList",_c_petList);
		// Opens the pet list for the current slot, passing the pet id already placed there.
		_c_petList.Modeler.petListInit (petListInfo,currentPosition,positionPetId[currentPosition],0);

	}

	//点击7-12宠物详细信息按钮
	public void on_AddPets2_click(EventData e){
		C_PetDetailInfo _c_petDetailInfo = new C_PetDetailInfo ();
		_root.MVCManagerInc.add_control("C_PetDetailInfo",_c_petDetailInfo);
		// The detail view gets the centered slot's record plus the full pet list.
		_c_petDetailInfo.Modeler.setPetInfo (positionPetInfo[mIndex],petListInfo);
	}

	//当前清空上阵信息位置
	public void setAfterUnloadInfo(){
		// Returns the centered slot to empty in both the view and the three per-slot arrays; the
		// bare JSONNode matches the placeholder init uses.
		Viewer.PlusIconT.active = true;
		Viewer.SacrificePetPic.atlas = Viewer.Atlas[0];
		Viewer.SacrificePetPic.spriteName = "officer_2";
		Viewer.SelectedPetBg.active = false;
		Viewer.NullPetsT[mIndex].active = true;
		Viewer.PetbgsT[mIndex].active = false;

		Viewer.StarsT.active=false;
		positionTypes [mIndex] = 0;
		positionPetId[mIndex] = 0;
		positionPetInfo[mIndex] = new JSONNode();
	}

	//设置吞噬的宠物信息
	public void setEatPetInfo(int _sacrificePetId ,string _petIcon,int _petStar,string _skillPoint,int _petDbId){
		// Skill points are shown only when the sacrifice has the same pet_id as the centered pet;
		// otherwise "0" is shown.
		if (positionPetInfo [mIndex] ["pet_id"].AsInt == _petDbId) {
			skillP=_skillPoint;
		} else {
			skillP="0";
		}
		Viewer.EatSkillPoint.text = skillP;
		// Stored as a string; petEatRequest sends this array.
		user_pet_ids[0] = _sacrificePetId.ToString();
		Viewer.PlusIconT.active = false;
		Viewer.SacrificePetPic.atlas = Viewer.Atlas[1];
		Viewer.SacrificePetPic.spriteName = _petIcon;
		// The star level sets the frame colour; any other value keeps the previous colour.
		switch (_petStar) {
		case 3:
			Viewer.SelectedPetBg.color = new Color (0, 1, 0, 1);

			break;
		case 4:
			Viewer.SelectedPetBg.color = new Color (0, 1, 1, 1);
			break;
		case 5:
			Viewer.SelectedPetBg.color = new Color (1, 0, 1, 1);
			break;
		}
		Viewer.SelectedPetBg.active = true;
	}

	#endregion

	#region 所有的宠物

	//显示所有的宠物信息
	public void setAllPetShow(){
		// The first call makes one icon per sg_pet row with id up to 6, named item1, item2 and so
		// on; later calls only reposition the grid.
		int _count = 1;	
		Transform mItemT;
		Transform mParent =  Viewer.AllPetListGrid.transform;
		C_PetIcon _c_petIcon;
		JSONNode _petInfo;
		string str="SELECT * FROM sg_pet WHERE id<=6 ORDER BY id asc";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB,str);
		if (!whetherFirstTime) {
			Viewer.AllPetListGrid.Reposition();
			return;
		}
		while(qr.Step()){
		
			_petInfo = qr.GetOneData();
			mItemT = Instantiate (Viewer.PetItem) as Transform;
			mItemT.name = "item"+_count;
			_count++;
			mItemT.parent = mParent;
			mItemT.localPosition = Vector3.zero;
			mItemT.localScale = Vector3.one;
			_c_petIcon = new C_PetIcon ();
			AllPets.Add(_c_petIcon);
			_c_petIcon.Build (mItemT.gameObject,this.transform);
			_c_petIcon.Modeler.setInfo(_petInfo);
		}
		Viewer.AllPetListGrid.Reposition();
		whetherFirstTime = false;
	}

	//设置宠物详细属性
	public void setPetDetailInfoView(JSONNode _info){
		// The star level colours the background and the name alike; any other value keeps both
		// colours.
		Viewer.PetDetailT.active = true;
		Viewer.PetDetailName.text = (string)_info ["name"];
		Viewer.PetDetailPic.spriteName =(string)_info ["icon2"];

		int _starLevel = _info ["stars"].AsInt;
		if (_starLevel == 3) {
			Viewer.PetDetailBg.color = new Color (0, 1, 0, 1);
			Viewer.PetDetailName.color = new Color (0, 1, 0, 1);
		
		} else if (_starLevel == 4) {			
			Viewer.PetDetailBg.color = new Color (0, 1, 1, 1);
			Viewer.PetDetailName.color = new Color (0, 1, 1, 1);
		
		} else if (_starLevel == 5) {		
			Viewer.PetDetailBg.color = new Color (1, 0, 1, 1);
			Viewer.PetDetailName.color = new Color (1, 0, 1, 1);

		}
	}

	public void setSkillShow(){
		// bufflist holds the learned skills. skilldata is a comma list whose entries split on '|'
		// into the skill id first and the level third.
		JSONNode _petSkillInfo = positionPetInfo [mIndex] ["buff"]["bufflist"];
		string _allSkillInfo = (string)positionPetInfo [mIndex] ["skilldata"];
		int _currentPetSkillLength = _petSkillInfo.Count;
		//排序显示当前宠物拥有的领悟技能
		for (int i=0; i < _currentPetSkillLength-1; i++) {
			int temp=_petSkillInfo [i] ["petskill_id"].AsInt;
			for(int j=i+1;j<_currentPetSkillLength;j++){
				temp=_petSkillInfo [i] ["petskill_id"].AsInt;
				int temp2=_petSkillInfo [j] ["petskill_id"].AsInt;
				if (temp2 > temp) {
					JSONNode a=_petSkillInfo[i];
					_petSkillInfo[i]=_petSkillInfo[j];
					_petSkillInfo[j]=a;
				}
			}
		}
		//在已学的显示前提下 显示未学习的技能
		int skillLevel = 0;
		int _counta;
		C_PetSkillItem _item;
		Transform mItemT;
		Transform mParent =  Viewer.SkillListGrid.transform;
		int mSkillLen=allSkills.Count;
		// Lays out maxSkillNum slots from the pooled C_PetSkillItem rows. Slots up to the learned
		// count show a skill and its level from skilldata; the rest show a lock icon with its
		// collider off.
		for(_counta=0;_counta<maxSkillNum;_counta++){
			if(_counta<mSkillLen){
				_item = allSkills[_counta];
				if (_counta < _currentPetSkillLength) {
					int skillId = _petSkillInfo [_counta] ["petskill_id"].AsInt;
					// Example: skilldata "12|1|3,0|0|0" with skill id 12 gives level 3.
					for (int i = 0; i < _allSkillInfo.Split (","[0]).Length; i++) {
						string skillIdStr = _allSkillInfo.Split (","[0]) [i].Split ("|" [0]) [0];
						if (int.Parse (skillIdStr) == skillId) {
							skillLevel = int.Parse (_allSkillInfo.Split (","[0]) [i].Split ("|" [0]) [2]);
						}
					}
					_item.Modeler.setShowView (positionPetInfo [mIndex], _petSkillInfo [_counta], skillLevel, true);  //显示学会的技能
				} else {
					//显示未学会的技能
					//单个默认的设置为
					_item.Viewer.SkillPic.atlas = _item.Viewer.PetAtlas [1];
					_item.Viewer.SkillBg.color = Color.white;
					_item.Viewer.SkillPic.spriteName = "lock (2)";
					_item.Viewer.TextT.active = false;
					(_item.Viewer.SkillPic.transform.GetComponent ("BoxCollider") as BoxCollider).enabled = false;
				}
				_item.setViewActive(true);
			}else{
				mItemT = Instantiate (Viewer.SkillItemT) as Transform;
				mItemT.name = "skill"+_counta;
				mItemT.parent = mParent;
				mItemT.localPosition = Vector3.zero;
				mItemT.localScale = Vector3.one;
				_item = new C_PetSkillItem();
				allSkills.Add(_item);
				_item.Build (mItemT.gameObject,this.transform);
				if (_counta < _currentPetSkillLength) {
						int skillId = _petSkillInfo [_counta] ["petskill_id"].AsInt;
						for (int i = 0; i < _allSkillInfo.Split (","[0]).Length; i++) {
							string skillIdStr = _allSkillInfo.Split (","[0]) [i].Split ("|" [0]) [0];
							if (int.Parse (skillIdStr) == skillId) {
								skillLevel = int.Parse (_allSkillInfo.Split (","[0]) [i].Split ("|" [0]) [2]);
							}
						}
					_item.Modeler.setShowView (positionPetInfo [mIndex], _petSkillInfo [_counta], skillLevel, true);
				} else {
					//显示未学会的技能
					//单个默认的设置为
					_item.Viewer.SkillPic.atlas = _item.Viewer.PetAtlas[1];
					_item.Viewer.SkillPic.spriteName = "lock (2)";
					_item.Viewer.TextT.active = false;
					(_item.Viewer.SkillPic.transform.GetComponent ("BoxCollider") as BoxCollider).enabled = false;

				}
				_item.setViewActive(true);
			}

		}

		// Pooled rows past maxSkillNum are hidden.
		for(int j=maxSkillNum;j<mSkillLen;j++){
			_item = allSkills[j];
			_item.setViewActive(false);
		}
		Viewer.SkillListGrid.Reposition ();

			// Without skilldata the reset button is shown greyed and the method stops.
			if(_allSkillInfo == null){
				Viewer.ResetBtnT.active=false;
				Viewer.ResetGrayBtnT.active=true;
				return;
			}else{
				Viewer.ResetBtnT.active=true;
				Viewer.ResetGrayBtnT.active=false;
			}

		// Entries whose skill id is "0" are counted, and that many trailing skill items switch to
		// the empty sprite. Example: three entries ending in one "0|..." entry blank item 2.
		string[] skillArr = _allSkillInfo.Split (","[0]);
		int lengthof = skillArr.Length;
		int _i2 = 0;
		for (int i = 0; i < lengthof; i++) {
			string[] skillArrs = skillArr[i].Split ("|"[0]);
			if (skillArrs [0].Equals ("0")) {
				_i2++;
			}
		}

		for (int j = 0; j < _i2; j++) {
			allSkills [lengthof - j - 1].Viewer.SkillPic.atlas = allSkills [lengthof - j - 1].Viewer.PetAtlas [0];
			allSkills [lengthof - j - 1].Viewer.SkillPic.spriteName = "null";
		}
	}

	//设置顶部信息
	public void setTopInfo(){
		// Reads the cached user info, so setTopInfo shows whatever was stored last.
		JSONNode _userInfo = _root.UserInfo;
		Viewer.UserFightPoint.text=(string)_userInfo["strength"];
		Viewer.Copper.text=(string)_userInfo["copper"];
		Viewer.Coin.text=(string)_userInfo["gold"];
	}

	public bool whetherCanUpline(int _id){
		JSONNode _current;

		// Returns false when any slot already holds a pet with this pet_id, and true otherwise,
		// including when every slot is empty.
		for (int i=0; i < 6; i++) {
			if (positionPetInfo [i].ToString () != "JSONNode") {		
				_current = positionPetInfo [i];
				int _currentPetId = _current ["pet_id"].AsInt;
				if (_currentPetId == _id) {
					return false;
				}
			}
		}
		return true;
	}
	public void BagToMain(int _id,int _type){
		JSONNode _current;

		// Centers the page holding a matching pet_id. Type 1 then opens feeding with a refreshed
		// food list, type 2 opens the skill panel, and other types only center the page.
		for (int i=0; i < 6; i++) {
			if (positionPetInfo [i].ToString () != "JSONNode") {		
				_current = positionPetInfo [i];
				int _currentPetId = _current ["pet_id"].AsInt;
				if (_currentPetId == _id) {		
					Viewer.CenterOnChild.CenterOn (Viewer.Positions [i]);	

					if (_type == 1) {
						Viewer.BasicT.active = false;
						Viewer.LearnSkillT.active = false;
						Viewer.feedT.active = true;
						getPetFoodsList ();
					} else if (_type == 2) {
						Viewer.BasicT.active = false;
						Viewer.feedT.active = false;
						Viewer.LearnSkillT.active = true;
					}

				}
			}
		}
	}

	public int getCurrentPetId(){
		// pet_id is the sg_pet table id that setPetInfo queries by.
		return positionPetInfo[mIndex]["pet_id"].AsInt;
	}

	public int getCurrentBackPetId(){
		// This is the id sent as user_pet_id, unlike getCurrentPetId's table id.
		return positionPetId[mIndex];
	}

	#endregion
}
