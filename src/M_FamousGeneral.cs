/*
 * Drives the hero favor screen: it asks the PHP backend for the favor list with code 19-1, then
 * builds a horizontal strip of hero pictures and shows the centered hero's level, experience,
 * bonus rows and the bag items of type 9 that can be fed to that hero. Centering a picture calls
 * OnCenterCallback, which reloads every panel for that hero. Feeding, by a single item or with
 * one-key feeding, ends in a 19-2 or 19-5 reply that refreshes the bag and asks for 19-1 again.
 * The mem field carries state between the reply handlers and the setGeneralInfo coroutine, and
 * door blocks overlapping fly-in animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleJSON;
using SysUtils;

//FamousGeneral的Model基类
public class M_FamousGeneral : ModelBase
{
	public V_FamousGeneral Viewer;
	public C_FamousGeneral Controler;
	
	/// <summary>
	/// Server hero entries indexed like GeneralList, so a centered picture's index finds its data.
	/// </summary>
	private JSONArray heroList;
	private int heroId;
	/// <summary>
	/// The backend's id for the hero entry, sent in feeding requests; heroId is the sg_star /
	/// sg_hero table id.
	/// </summary>
	private int serverHeroId;
	
	private List<C_FavorGoods> GoodsList;
	private List<C_GeneralPic> GeneralList;
	private List<C_FavorLevelPlus> FavoeLevelLists;
	private List<Transform> FavorPlusLevelT;
	
	private string favorLevel; //当前好感度等级 第几层
	private int favorNum; //当前好感度
	private JSONNode heroInfo;
	private JSONArray generalLists;
	private int goodsNum;
	/// <summary>
	/// Counts 19-1 replies so that the view is shown only on the first one.
	/// </summary>
	private int mark = 0;
	private int mIndex = 0;
	private List<int> heroIds = null;
	private int lastIndex = 0;
	/// <summary>
	/// Star effect mode read by setGeneralInfo: 1 snaps the star to its target, 2 tweens it after a
	/// feed, and 0 means the effect is done.
	/// </summary>
	private int mem = 0;
	private int starLength;
	/// <summary>
	/// Level shown last for the current hero. The value 51 is restored on each hero switch, so the
	/// level-up effect fires only for a rise seen on the same hero.
	/// </summary>
	private int lastLevel = 51;
	/// <summary>
	/// Level the hero had before the last rise. setRightInfo reads it to list the newly unlocked
	/// bonuses, then sets it back to 51.
	/// </summary>
	private int memlastLevel = 51;
	/// <summary>
	/// False while a fly-in animation runs. M_FavorGoods checks it through passLockState before it
	/// starts a new animation.
	/// </summary>
	private bool door = true;
	
	public void addEventListen ()
	{
		Viewer.GeneralAchi.onClick.Add (new EventDelegate (this, "on_GeneralAchi_click", new EventData (this, null)));
		Viewer.GeneralList.onClick.Add(new EventDelegate(this, "on_GeneralList_click", new EventData(this, null)));
		Viewer.OneKeyFavor.onClick.Add(new EventDelegate(this, "on_OneKeyFavor_click", new EventData(this, null)));
		// The scroll view calls DragFinished each time a drag on the goods list ends.
		Viewer.GoodsScrollView.onDragFinished = new UIScrollView.OnDragNotification(DragFinished);
	}
	
	//初始化
	public void init ()
	{
		heroList = new JSONArray();
		generalLists = new JSONArray();
		// These handlers must stay registered until Destroy removes the same six names.
		EventCenter.instance ().asyn_add (this, "Php_19_1");
		EventCenter.instance ().asyn_add (this, "Php_19_1_error");
		EventCenter.instance().asyn_add (this, "Php_19_2");
		EventCenter.instance().asyn_add (this, "Php_19_2_error");
		EventCenter.instance().asyn_add (this, "Php_19_5");
		EventCenter.instance().asyn_add (this, "Php_19_5_error");
		GoodsList = new List<C_FavorGoods>();
		GeneralList = new List<C_GeneralPic>();
		FavoeLevelLists = new List<C_FavorLevelPlus>();
		FavorPlusLevelT = new List<Transform>();
		heroIds = new List<int>();
		// Request the list only after the lists exist, because the reply fills them.
		generalInitRequest();
	}
	
	//析构
	public void Destroy ()
	{
		EventCenter.instance ().remove (this, "Php_19_1");
		EventCenter.instance ().remove (this, "Php_19_1_error");
		EventCenter.instance().remove (this, "Php_19_2");
		EventCenter.instance().remove (this, "Php_19_2_error");
		EventCenter.instance().remove (this, "Php_19_5");
		EventCenter.instance().remove (this, "Php_19_5_error");
	}
	
	//回弹
	private void DragFinished()
	{	
		// With fewer than 6 goods, the list snaps back to its start after each drag.
		if (goodsNum < 6)
		{
			Viewer.GoodsScrollView.ResetPosition();	
		}
	}
	
	//初始化未服用的情报
	public void generalInitRequest()
	{
		JSONNode data = new JSONClass();
		data["code"] = "19-1";
		data["data"] = "";
		_root.NetProxyInc.send_to_socket_php(data, true);	
	}

	//请求情报列表 设置当前情报
	public void Php_19_1(EventData e)
	{
		//解决getBagDataInc数据在geiBagDataInc后
		if (mark == 0)
		{
			Controler.showview();
			_root.MVCManagerInc.del_unuse_control();
			mark++;
		}
		JSONNode userInfo = _root.UserInfo;
		Viewer.FightPoint.text = userInfo["strength"];
		Viewer.Endurance.text = userInfo["endurance"] + "/" + userInfo["endurancedata"][2];
		Viewer.Silver.text = userInfo["copper"];
		Viewer.Coin.text = userInfo["gold"];
		
		// favorNum is the total favor, passed to the achievement panel later.
		heroInfo = ((JSONNode)(e.Data))["content"];
		favorNum = heroInfo["starlevels"].AsInt;
		generalLists = heroInfo["starlist"] as JSONArray;
		
		string sql = "SELECT id FROM sg_star";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		// Collects the star ids that are known in the local table. Entries from the server that
		// are missing from it are dropped below.
		while (qr.Step()) {
			heroIds.Add(qr.GetOneData()["id"].AsInt);
		}
		
		int m;
		for (int i = 0; i< generalLists.Count; i++)
		{
			JSONNode jNode = generalLists[i];
			int starNum = jNode["star_id"].AsInt;
			int j;
			for (j = 0; j < heroIds.Count; j++)
			{
				m = heroIds[j];
				if (m == starNum)
				{
					break;
				}
			}
			if (j == heroIds.Count)
			{
				generalLists.Remove(jNode);
				// Step back after a removal so that the entry shifted into slot i is still
				// checked.
				i--;
			}
		}
		
		int length = generalLists.Count;
		starLength = length;
		JSONNode tmpHero;
		Transform tmpTransform;

		Transform gridTransform = Viewer.GeneralGrid.transform;
		
		C_GeneralPic tmpGene;
		int tmpLength = GeneralList.Count;
		for (int i = 0; i < length; i++)
		{
			// Picture objects that already exist are reused and only given new data. Only an index
			// past the pool creates a new one.
			if (i < tmpLength)
			{
				tmpHero = generalLists[i];
				tmpGene = GeneralList[i];
				heroList[i] = tmpHero;
				tmpGene.Modeler.setHeroPic(tmpHero);
			} else
			{
				tmpHero = generalLists[i];
				heroList[i] = tmpHero;
				// Index 0 reaches this branch only when the pool is empty, on the first reply, so
				// the first hero is selected and its panels are filled at that point.
				if (i == 0)
				{
					heroId = tmpHero["star_id"].AsInt;
					serverHeroId = tmpHero["id"].AsInt;
					// StartCoroutine runs setGeneralInfo at once up to its first yield, so
					// favorLevel and the bonus rows are set before setBottomInfo and
					// setPlusLevelPosition read them.
					StartCoroutine(setGeneralInfo(tmpHero));
					mem = 1;
					setBottomInfo(heroId);
					setPlusLevelPosition();
					getGoodsList();
				}
				
				tmpTransform = Instantiate(Viewer.GeneralItem) as Transform;
				tmpTransform.name = "item" + i;
				tmpTransform.parent = gridTransform;
				// Pictures sit 640 units apart. Their names "item"+i let OnCenterCallback recover
				// the index.
				tmpTransform.localPosition = new Vector3(640 * i,0,0);
				tmpTransform.localPosition = new Vector3(640 * i,0,0);
				tmpTransform.localScale = Vector3.one;
				
				tmpGene = new C_GeneralPic();
				GeneralList.Add(tmpGene);
				tmpGene.Build(tmpTransform.gameObject, transform);
				tmpGene.Modeler.setHeroPic(tmpHero);
			}
		}
		Viewer.CenterOnChild.onCenter = new UICenterOnChild.OnCenterCallback(OnCenterCallback);
		Viewer.CenterOnChild.Recenter();
	}

	//请求情报列表失败
	public void Php_19_1_error(EventData e)
	{

	}
	
	/// <summary>
	/// Runs when a hero picture is centered. It takes the index from the object name, points the
	/// three drag targets at the previous, current and next pictures, and refreshes all panels for
	/// that hero.
	/// </summary>
	private void OnCenterCallback(GameObject gameObj)
	{
	
		// Removes the 4-character "item" prefix: "item3" gives index 3.
		mIndex = Int32.Parse(gameObj.name.Substring(4));
		if (mIndex == starLength -1)
		{
			// The hint is hidden on the last hero, since no picture lies to its right.
			Viewer.HintT.active = false;
		} else
		{
			Viewer.HintT.active = true;	
		}
		
		JSONNode gen = heroList[mIndex];
		heroId = gen["star_id"].AsInt;
		serverHeroId = gen["id"].AsInt;
		
		// On a switch to another hero, the star snaps to its place and the level memory is
		// cleared. On the same hero a pending tween (mem 2) is kept.
		if (mIndex != lastIndex)
		{
			mem = 1;	
			lastLevel = 51;
		}
		lastIndex = mIndex;
		if (mem == 2)
		{
			mem = 2;
		} else 
		{
			mem = 1;
		}
				
		int hlength = heroList.Count;

		for (int i = 0; i < 3; i++)
		{
			// Slots i = 0, 1 and 2 stand for the indices mIndex-1, mIndex and mIndex+1. A negative
			// index gets the empty target.
			if (mIndex-1+i < 0)
			{
				Viewer.DragOn[i].Target = Viewer.NoneObj;
				continue;
			}
			
			if (hlength < mIndex-1+i)
			{
				Viewer.DragOn[i].Target = Viewer.NoneObj;
				continue;
			}
			JSONNode heroJsonValue;
			int tmp = 1;
			// A slot index equal to the count uses the entry one lower. With 3 heroes and mIndex
			// 2, slot 2 computes index 3 and uses index 2.
			if (mIndex - 1 + i != hlength)
			{
				tmp = 1;
			} else
			{
				tmp = 2;
			}
			
			heroJsonValue = _root.getData("sg_hero", heroList[mIndex-tmp+i]["star_id"]);

			int stars = heroJsonValue["stars"].AsInt;
			// Heroes with more than 4 stars get the senior background. The others get a background
			// sprite chosen by star count.
			if (4 < stars)
			{
				Viewer.SeniorHeroBg[i].gameObject.SetActive(true);
				Viewer.LowHeroBg[i].spriteName = "";
			}
			else
			{
				Viewer.SeniorHeroBg[i].gameObject.SetActive(false);
				Viewer.LowHeroBg[i].spriteName = _root.getHeroIconBgSpriteByStars(stars);
			}
			Viewer.DragOn[i].Target = GeneralList[mIndex-tmp+i].Viewer.HeroPic.transform;
		}

		StartCoroutine(setGeneralInfo(gen));
		getGoodsList();
		setBottomInfo(heroId);
		setPlusLevelPosition();
	}
	
	//物品服用成功后
	public void Php_19_2 (EventData e)
	{
		// The reply carries the changed items, which are merged into the bag before the list is
		// asked for again.
		JSONNode generalLists = ((JSONNode)(e.Data))["content"];
		_root.BagDataInc.analyseArrayDatas(generalLists["itemlist"] as JSONArray, false);
		// Mode 2 makes the setGeneralInfo run that follows the next 19-1 reply tween the star
		// instead of snapping it.
		mem = 2;
		
		generalInitRequest();
	}
	
	//物品服用失败
	public void Php_19_2_error (EventData e)
	{
		
	}
	
	//一键服用 成功
	public void Php_19_5 (EventData e)
	{
		JSONNode oneKeyObject = ((JSONNode)(e.Data))["content"];
		_root.BagDataInc.analyseArrayDatas(oneKeyObject["itemlist"] as JSONArray, false);
		mem = 2;
		generalInitRequest();
	}
	
	//一键服用失败
	public void Php_19_5_error (EventData e)
	{
		
	}
	
	//设置底部信息
	//arg0 选中的英雄id
	public void setBottomInfo(int heroIdt)
	{
		JSONNode tmpJsonInfo;
		
		//设置英雄名字
		string querySql = "SELECT * FROM sg_hero WHERE id =" + heroIdt;
		SQLiteQuery _Qr = new SQLiteQuery(_root.ConnDBInc.DB, querySql);
		while (_Qr.Step()){
			tmpJsonInfo = _Qr.GetOneData();
			string name = tmpJsonInfo["name"];
			Viewer.GeneralName.text = name;
		}
		
		
		querySql = "SELECT * FROM sg_star_ratio WHERE id = " +
					"(SELECT levelup_id FROM sg_star WHERE id=" + heroIdt + ")";
		_Qr = new SQLiteQuery(_root.ConnDBInc.DB,querySql);
		while (_Qr.Step())
		{
			tmpJsonInfo = _Qr.GetOneData();
			int percent = tmpJsonInfo["lv" + (System.Int32.Parse(favorLevel) + 1)].AsInt;
			// The stored rate is in hundredths: 2550 is shown as "25.5%".
			Viewer.LevelupPercent.text = (percent * 1.0f / 100.0f) + "%";
	
		}
	}
	
	//设置当前情报信息
	private IEnumerator setGeneralInfo(JSONNode heroData)
	{
		favorLevel = heroData["starlevel"];
		// A rise over lastLevel turns on the level-up effect and keeps the old level for the bonus
		// tip.
		if (System.Int32.Parse(favorLevel) > lastLevel)
		{
			Viewer.LevelPlusEffect.active = true;
			memlastLevel = lastLevel;
		}
		lastLevel = System.Int32.Parse(favorLevel);
		Viewer.GeneralStarNum.text = favorLevel;
		
		setRightInfo();
		string levelPlus = (System.Int32.Parse(favorLevel) + 1).ToString();
		
		string level = "";
		string querySelect = "SELECT * FROM sg_levelup WHERE id = " +
								"(SELECT levelup_id FROM sg_star WHERE id=" + heroId + ")";
		SQLiteQuery _Qr = new SQLiteQuery(_root.ConnDBInc.DB, querySelect);
		while (_Qr.Step())
		{
			JSONNode info = _Qr.GetOneData();
			// The experience needed for the next level sits in column "lv" plus that level. At
			// level 3 it is read from lv4.
			level = info["lv" + levelPlus];
		}
		Viewer.ExpPercent.text = heroData["starexp"] + "/" + level;
		// The bar is the fraction of that threshold: 50 out of 200 gives 0.25.
		Viewer.Slider.value = heroData["starexp"].AsInt * 1.0f / System.Int32.Parse(level);
		if (mem == 1)
		{
			Viewer.EffectStar.transform.localPosition = Viewer.MoveTarget.localPosition;
			mem = 0;
		}
		
		if (mem == 2)
		{
			Viewer.EffectStar.from = Viewer.EffectStar.transform.localPosition;
			Viewer.EffectStar.to = Viewer.MoveTarget.localPosition;
			Viewer.EffectStar.enabled = true;
			
			// The tween runs for 0.5 s. Then the star is parked at its target, and the level-up
			// effect stays on 1.5 s more.
			yield return new WaitForSeconds(0.5f);
			
			Viewer.EffectStar.ResetToBeginning();
			
			Viewer.EffectStar.transform.localPosition = Viewer.MoveTarget.localPosition;
			Viewer.EffectStar.from = Viewer.MoveTarget.localPosition;
			Viewer.EffectStar.enabled = false;
			mem = 0;
			yield return new WaitForSeconds(1.5f);
			Viewer.LevelPlusEffect.active = false;
		}
	}
	
	//设置右边加成信息
	public void setRightInfo()
	{
		JSONNode tmpJsonInfo;
		
		string querySql = "SELECT * FROM sg_star WHERE id =" + heroId;
		SQLiteQuery _Qr = new SQLiteQuery(_root.ConnDBInc.DB, querySql);
		string[] array = null;
		while (_Qr.Step())
		{
			tmpJsonInfo = _Qr.GetOneData();
			string abilityStep = tmpJsonInfo["abilitystep"];
			array = abilityStep.Split(",".ToCharArray());	
		}
		
		int length = array.Length;
		
		Transform gridTransform = Viewer.LevelPlusGrid.transform;
		
		C_FavorLevelPlus tmpPlusItem;
		int tmpLength = FavoeLevelLists.Count;
		string tmpv = "";
		for (int i = 0; i < length; i++)
		{
			if (i < tmpLength)
			{
				string tmpStr = array[i];
				tmpPlusItem = FavoeLevelLists[i];
				tmpPlusItem.Modeler.setInfo(tmpStr, i);
				// A reused row may have been gray before, so it gets its color back first.
				tmpPlusItem.Modeler.setColorful();
				if (i >= System.Int32.Parse(favorLevel))
				{
					tmpPlusItem.Modeler.setGray();	
				}
				// Rows from the old level up to the new one are the bonuses just unlocked. From
				// level 2 to level 4, rows 2 and 3 are joined with a newline into one tip.
				if (i >= memlastLevel && i < System.Int32.Parse(favorLevel))
				{
					if (tmpv == "")
					{
						tmpv = tmpv + tmpPlusItem.Modeler.Viewer.Type.text + tmpPlusItem.Modeler.Viewer.Value.text;
					} else
					{
						tmpv = tmpv + "\n" + tmpPlusItem.Modeler.Viewer.Type.text + tmpPlusItem.Modeler.Viewer.Value.text;
					}
				}
				
			}
			else
			{
				string tmpStr = array[i];
				Transform tmpTransform = Instantiate(Viewer.PlusItem) as Transform;
				tmpTransform.name = "item" + i;
				tmpTransform.parent = gridTransform;
				tmpTransform.localPosition = Vector3.zero;
				tmpTransform.localScale = Vector3.one;
				// Row transforms are kept so that setPlusLevelPosition can scroll to the current
				// level's row.
				FavorPlusLevelT.Add(tmpTransform);

				tmpPlusItem = new C_FavorLevelPlus();
				FavoeLevelLists.Add(tmpPlusItem);
				
				tmpPlusItem.Build(tmpTransform.gameObject, transform);
				tmpPlusItem.Modeler.setInfo(tmpStr, i);
				if (i >= System.Int32.Parse(favorLevel))
				{
					tmpPlusItem.Modeler.setGray();	
				}
			
			}
		}
		if (tmpv != "")
		{
			SceneConfig.instance().show_systemTips(tmpv);
			memlastLevel = 51;
		}
		Viewer.LevelPlusGrid.Reposition();
		
	}
	
	//拷贝物品列表
	public void getGoodsList()
	{
		List<Goods> goodsList =	_root.BagDataInc.getGoodsByType(9);
		int length = goodsList.Count;
		
		goodsNum = length;
		int i = 0;
		int j = 0;
		int tmpGoodsLength = GoodsList.Count;
		
		//设置数据
		for (i = 0; i < length; i++)
		{
			C_FavorGoods favorGoods;
			if (i < tmpGoodsLength)
			{
				favorGoods = GoodsList[i];
				favorGoods.Modeler.setGoodsInfo(goodsList[i], serverHeroId);
			} else
			{
				Goods tmpGoods = goodsList[i];
				
				Transform tmpTransform = Instantiate(Viewer.GoodsItem) as Transform;
				tmpTransform.name = "item" + i;
				tmpTransform.parent = Viewer.GoodsGrid.transform;
				tmpTransform.localPosition = Vector3.zero;
				tmpTransform.localScale = Vector3.one;
				
				favorGoods = new C_FavorGoods();
				GoodsList.Add(favorGoods);
				
				favorGoods.Build(tmpTransform.gameObject, transform);
				favorGoods.Modeler.setGoodsInfo(tmpGoods, serverHeroId);
			}
			favorGoods.setViewActive(true);
		}
		
		//隐藏无效数据
		for (j = length; j < tmpGoodsLength; j++)
		{
			C_FavorGoods favorGoods = GoodsList[j];
			favorGoods.setViewActive(false);
		}
		// The grid is laid out again on its next update, after the views were shown or hidden.
		Viewer.GoodsGrid.repositionNow = true;
	}
	
	//当点击亲密点击时
	public void on_GeneralAchi_click(EventData e)
	{
		C_GeneralAchi tmpAchi = new C_GeneralAchi ();
		_root.MVCManagerInc.add_control ("C_GeneralAchi", tmpAchi);
		// The achievement panel builds its items inside passFavorNum, so the number arrives and
		// the list is built in one call.
		tmpAchi.Modeler.passFavorNum(favorNum);
	}
	
	//当点击
	public void on_GeneralList_click(EventData e)
	{
		C_GeneralList tmpAchi = new C_GeneralList ();
		_root.MVCManagerInc.add_control ("C_GeneralList", tmpAchi);
		tmpAchi.Modeler.passHeroInfo(heroInfo);
		
	}
	
	public void on_OneKeyFavor_click(EventData e)
	{
		JSONNode oneKeyFavorGoodsRequest = new JSONClass();
		oneKeyFavorGoodsRequest["code"] = "19-5";
		oneKeyFavorGoodsRequest["data"] = new JSONClass();
		oneKeyFavorGoodsRequest["data"]["user_star_id"].AsInt = serverHeroId;
		
		_root.NetProxyInc.send_to_socket_php (oneKeyFavorGoodsRequest, true);
	}
	
	/// <summary>
	/// Centers the strip on the hero whose star id matches. If no entry matches, the index stays 0
	/// and the first hero is centered.
	/// </summary>
	public void setSelectedHeroShow(int _heroId)
	{
		JSONNode tmpJs;
		int tmpHeroId = 0;
		int tmp = 0;
		for (int i = 0; i < generalLists.Count; i++)
		{
			tmpJs = generalLists[i];
			tmp = tmpJs["star_id"].AsInt;
			if (tmp == _heroId)
			{
				tmpHeroId = i;
				break;
			}
		}
		
		Viewer.CenterOnChild.CenterOn(GeneralList[tmpHeroId].Viewer.transform);
	}
	
	public void setPlusLevelPosition()
	{
		// The index is the current level, so there must be more rows than the level.
		Transform tmp = FavorPlusLevelT[System.Int32.Parse(favorLevel)];
		if (System.Int32.Parse(favorLevel) == 0)
		{
			Viewer.LevelPlusScrollView.transform.localPosition = new Vector3(0,-26f,0);
		} else
		{
			// The bonus list scrolls so that the current level's row is near the top. Level 0 uses
			// a fixed offset.
			Viewer.LevelPlusScrollView.transform.localPosition = new Vector3(0,-tmp.localPosition.y-68f,0);
		}
	}
	
	public bool passLockState()
	{
		return door;
	}
	
	/// <summary>
	/// Flies a food icon from the clicked item toward the centered hero picture and locks door
	/// until DZJ ends. Both ends are screen-point offsets from the flying sprite's own screen
	/// position.
	/// </summary>
	public void foodClickMove(Vector3 _from, string _foodName, int _star)
	{
		door = false;
		Viewer.Tp.transform.gameObject.active = false;
		
		Viewer.FlyKuang.spriteName = "props_" + _star;
		
		Camera camera = GameObject.Find ("Camera").GetComponent<Camera>();
		
		Vector3 tmp1 = camera.WorldToScreenPoint(Viewer.Tp.transform.position);
		Vector3 tmp2 = camera.WorldToScreenPoint(GeneralList[mIndex].Modeler.Viewer.HeroPic.transform.position);
		
		float x1 = _from.x - tmp1.x;
		float y1 = _from.y - tmp1.y;
		float z1 = _from.z - tmp1.z;
		
		Vector3 from = new Vector3(x1,y1,z1);
		
		float x2 = tmp2.x - tmp1.x;
		float y2 = tmp2.y - tmp1.y;
		float z2 = tmp2.z - tmp1.z;
		
		Vector3 to = new Vector3(x2,y2,z2);
		
		(Viewer.Tp.transform.GetComponent("UISprite") as UISprite).spriteName = _foodName;
		
		Viewer.Tp.transform.localPosition = from;
		Viewer.Tp.from = from;
		Viewer.Tp.to = to;
		Viewer.Tp.enabled = true;
		Viewer.Tp.transform.gameObject.active = true;
		
		StartCoroutine(DZJ ());
	}
	
	/// <summary>
	/// Shows the hit effect 1.3 s after the flight starts. 0.6 s later it hides and resets the
	/// flying sprite and releases door.
	/// </summary>
	private IEnumerator DZJ()
	{
		yield return new WaitForSeconds(1.3f);
		
		Viewer.Effect.active = true;
		yield return new WaitForSeconds(0.6f);
		
		Viewer.Tp.transform.gameObject.active = false;
		Viewer.Tp.ResetToBeginning();
		
		Viewer.Tp.transform.localPosition = Vector3.zero;
		Viewer.Tp.from = Vector3.zero;
		Viewer.Tp.to = Vector3.zero;
		Viewer.Tp.transform.gameObject.active = false;
		Viewer.Tp.enabled = false;
		
		Viewer.Effect.active = false;
		
		door = true;
	}
	
}
