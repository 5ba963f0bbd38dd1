/*
 * Drives the refining screen for one treasure. setInfo fills the current and next-level views from
 * the bag data and the refine config. The refine button sends code 13-11 for that treasure, and
 * the reply reloads items and purse, then calls setInfo again with the refreshed good. goodInfo
 * and markTag are shared state, so setInfo must run before refining. init hides C_Squad, and
 * returning re-adds it only when markTag is 4.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_TreasureRefining : ModelBase {
	public V_TreasureRefining Viewer;
	public C_TreasureRefining Controler;

	/// <summary>
	/// Treasure being shown. setInfo sets it, and the refine request and its reply read it.
	/// </summary>
	private Goods goodInfo=null;
	/// <summary>
	/// Tag from the caller. The reply passes it back to setInfo, and a value of 4 makes the return
	/// button re-add C_Squad.
	/// </summary>
	private int markTag=0;

	public void init(){
		_root.MVCManagerInc.hide_control("C_Squad");

		EventCenter.instance().asyn_add(this,"Php_13_11");
		
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this,"on_return_click",new EventData(this,null)));
		Viewer.RefiningBtn.onClick.Add(new EventDelegate(this,"on_refining_click",new EventData(this,null)));
	}

	private void on_return_click(){
		if(markTag==4){
			_root.MVCManagerInc.add_control("C_Squad",null);
		}
		_root.MVCManagerInc.del_control("C_TreasureRefining");
	}

	private void on_refining_click(){
		JSONNode socket_send=new JSONClass();
		socket_send["code"]="13-11";
		socket_send["data"]=new JSONClass();
		socket_send["data"]["user_item_id"]=goodInfo.getBackId();
		_root.NetProxyInc.send_to_socket_php(socket_send, true);
		
	}
	
	private void Php_13_11(EventData _v){
		int _code=(_v.Data as JSONNode)["code"].AsInt;
		if(_code==0){
			JSONNode _con=(_v.Data as JSONNode)["content"];
			_root.BagDataInc.analyseArrayDatas(_con["itemlist"].AsArray,false);
			_root.RefreshPurse(_con["purse"]);
			// Looks the good up again by id, so its new forward level and counts drive the view.
			setInfo(_root.BagDataInc.getGoodsById(goodInfo.getId()),markTag);
			SceneConfig.instance().show_systemTips("精炼成功！");
		}
	}

	public void setInfo(Goods good, int _markTag){
		goodInfo = good;
		markTag = _markTag;
		JSONNode refineNode=_root.BagDataInc.HasRefine(good);
		// When HasRefine returns null, the screen closes itself through on_return_click.
		if( null==refineNode){
			SceneConfig.instance ().show_systemTips("宝物不可精炼！");
			on_return_click();
		}else{
			Viewer.CurIcon.mainTexture=SceneConfig.instance().LoadTexture("Treasure/"+good.getBigIcon());
			Viewer.NextIcon.mainTexture=SceneConfig.instance().LoadTexture("Treasure/"+good.getBigIcon());
			int starnum = good.getStars();
			Viewer.CurIconBg.color = HeroUtil.bgColor(starnum);
			Viewer.NextIconBg.color = HeroUtil.bgColor(starnum);
			// Turns on the first starnum stars in both rows, slots 0–4 for the current view and
			// 5–9 for the next, with at most five.
			for (int i=0; i<5; i++) {
				if (starnum <=i) {
					break;
					}
				Viewer.Stars[i].SetActive(true);
				Viewer.Stars[5+i].SetActive(true);
				
			}
			Viewer.CurName.text=_root.getTextColorByStars (good.getStars ())+ good.getName ();
			Viewer.CurName2.text=_root.getTextColorByStars (good.getStars ())+ good.getName ();
			Viewer.CurQuality.text=good.getQuality().ToString();
			Viewer.CurRefineLv.text="+"+good.getForwardlevel();
			
			Viewer.NextName.text=_root.getTextColorByStars (good.getStars ())+ good.getName ();
			Viewer.NextName2.text=_root.getTextColorByStars (good.getStars ())+ good.getName ();
			Viewer.NextQuality.text=good.getQuality().ToString();
			// The next view differs from the current one only by showing forward level + 1.
			Viewer.NextRefineLv.text="+"+(good.getForwardlevel()+1);
			
			Viewer.RefineCost.text=refineNode["refinecopper"];
			
			// refineconsume is split into rows. The row at forward level + 1 gives the item id in
			// column 1 and the needed count in column 2, so at level 2 it reads row 3.
			string[][] consume=StringUtil.str2Array(refineNode["refineconsume"]);
			List<Goods> itemlist=_root.BagDataInc.getGoodsByItemId(int.Parse (consume[good.getForwardlevel() +1][1]));
			Goods consumeGood=null;
			//精炼材料数量
			int consumeNum=int.Parse(consume[good.getForwardlevel()+1][2]);
			// With none in the bag, the sample item is shown with a red 0/need. Otherwise the
			// first matching stack's count is shown in red when short and white when enough.
			if(itemlist.Count==0){
				//为背包中没有材料，从sample中获取
				consumeGood=_root.BagDataInc.LoadSampleById (consume[good.getForwardlevel()+1][1]);
				Viewer.RefineNeedNum.text="[ff0000]0/"+consumeNum;
			}else{
				consumeGood=itemlist[0];
				if(consumeGood.getCount()<consumeNum){
					Viewer.RefineNeedNum.text="[ff0000]"+consumeGood.getCount()+"/"+consumeNum;
				}else{
					Viewer.RefineNeedNum.text="[ffffff]"+consumeGood.getCount()+"/"+consumeNum;
				}
			}
			Viewer.ConsumeGoodIcon.spriteName=consumeGood.getSmallIcon();
			Viewer.ConsumeGoodIconBg.color=HeroUtil.bgColor(consumeGood.getStars());
			
		}
	}

	public void Destroy(){
		// Removes the reply handler registered in init and releases the loaded textures.
		EventCenter.instance().remove(this,"Php_13_11");
		SceneConfig.instance().ReleaseTexture();
	}
}
