/*
 * Drives the shop's card-draw result screen. setInfo branches on the number of drawn heroes. One
 * hero fills the single-card panel, where index picks the footer and star count decides the share
 * button. Any other count clears earlier cards and lays out animated hero cards through
 * tenCardReward. Handlers registered in init send buy requests, open hero info, or close the
 * screen; they rely on shopid and heroid kept by setInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class M_ShopCard:ModelBase
{
	public V_ShopCard Viewer;
	public C_ShopCard Controler;
	
	/// <summary>
	/// Store id from the last setInfo, sent back as store_id in every buy request.
	/// </summary>
	private int shopid;
	/// <summary>
	/// Hero shown in single-card mode, loaded by on_view_click; only assigned when exactly one hero
	/// is drawn.
	/// </summary>
	private string heroid;
	/// <summary>
	/// Cards spawned by tenCardReward, stored at the hero's index and destroyed and nulled by
	/// cleanRewards.
	/// </summary>
	private GameObject[] rewardObjs=new GameObject[10];
	
	public M_ShopCard()
	{

	}

	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click",new EventData(this,null)));
		Viewer.ViewHeroBtn.onClick.Add(new EventDelegate(this, "on_view_click",new EventData(this,null)));
		// ContinueBuyBtn and OneCardBtn both pass 1 and TenCardBtn passes 10; on_buy_click reads
		// this as e.Data and sends it as the request count.
		Viewer.ContinueBuyBtn.onClick.Add(new EventDelegate(this, "on_buy_click",new EventData(this,null,1)));
		Viewer.ShareBtn.onClick.Add(new EventDelegate(this, "on_share_click",new EventData(this,null)));
		Viewer.OneCardBtn.onClick.Add(new EventDelegate(this,"on_buy_click",new EventData(this,null,1)));
		Viewer.TenCardBtn.onClick.Add(new EventDelegate(this,"on_buy_click",new EventData(this,null,10)));
	}

	/// <summary>
	/// Calls SceneConfig's sprite and texture release on the same singleton that change_head and
	/// tenCardReward load through.
	/// </summary>
	public void Destroy()
	{
		SceneConfig.instance().ReleaseSprite();
		SceneConfig.instance().ReleaseTexture();
	}

	private void change_head(string _name)
	{
		Viewer.HeroIcon.sprite=SceneConfig.instance().LoadSprite("DialogHead/"+_name);
	}

	/// <summary>
	/// index picks the single-card footer. 0 shows the owned count of item 60001 and hides the
	/// price. 1 hides the continue button and moves the view button to x = 0. Any other value shows
	/// the continue button with info's gold as price.
	/// </summary>
	public void setInfo(List<JSONNode> herolist,JSONNode info,int index)
	{
		shopid=info["id"].AsInt;
		int cardnums=herolist.Count;
		// Exactly one hero uses the single-card layout; any other count, including zero, takes the
		// multi-card branch.
		if(cardnums==1)
		{
			Viewer.EnabledClick.SetActive(false);
			Viewer.MupBtnsObj.active=false;

			JSONNode heroinfo=herolist[0]["info"];
			heroid=heroinfo["id"].Value;
			int stars=heroinfo["stars"].AsInt;
			
			if(index==0)
			{
				List<Goods> goodlist=_root.BagDataInc.getGoodsByItemId(60001);
				// No goods entry shows 0; otherwise only the first entry's count is shown.
				if(goodlist.Count==0)
				{
					Viewer.PropNums.text="0";
				}
				else
				{
					Viewer.PropNums.text=""+(goodlist[0] as Goods).getCount();
				}
				Viewer.PropNums.gameObject.active=true;
				Viewer.Price.gameObject.active=false;
			}
			else if(index==1)
			{
				Viewer.PropNums.gameObject.active=false;
				Viewer.ContinueBuyBtn.gameObject.active=false;
				Vector3 pos=Viewer.ViewHeroBtn.transform.localPosition;
				pos.x=0;
				Viewer.ViewHeroBtn.transform.localPosition=pos;
				Viewer.Price.gameObject.active=false;
			}
			else
			{
				Viewer.ContinueBuyBtn.gameObject.active=true;
				Viewer.ViewHeroBtn.gameObject.active=true;
				Viewer.PropNums.gameObject.active=false;
				Viewer.Price.text=(string)(info["gold"]);
				Viewer.Price.gameObject.active=true;
			}

			// Below 5 stars the share button is hidden and close moves to x = 0; at 5 or more
			// share is shown and close is placed at (160, -184, 0).
			if(stars<5)
			{
				Viewer.ShareBtn.gameObject.active=false;
				Vector3 pos=Viewer.CloseBtn.transform.localPosition;
				pos.x=0;
				Viewer.CloseBtn.transform.localPosition=pos;
			}
			else
			{
				Viewer.ShareBtn.gameObject.active=true;
				Viewer.CloseBtn.transform.localPosition=new Vector3(160,-184,0);
			}
			
			Viewer.HeroName.text=_root.getTextColorByStars(stars)+(string)heroinfo["name"];
			string name=(string)heroinfo["quanjiangpic2"];
			change_head(name);

			// Toggling OneCard off and on makes its components receive disable and enable again on
			// every single draw.
			Viewer.OneCard.SetActive(false);
			Viewer.OneCard.SetActive(true);

			// Lights the first stars slots: with 3 stars and 5 slots, slots 0 to 2 are active and
			// 3 to 4 inactive.
			for(int i=0;i<Viewer.Stars.Length;i++)
			{
				Viewer.Stars[i].active=false;
				if(i<stars)
				{
					Viewer.Stars[i].active=true;
				}
			}
			Viewer.Grid.Reposition();
			Viewer.OneRewardObj.active=true;
		}
		else
		{
			// setEnableClick hides EnabledClick two seconds later; on_buy_click shows it for a ten
			// draw.
			Invoke("setEnableClick",2f);
			int gold=info["gold"].AsInt;
			int freeremainseconds=info["freeremainseconds"].AsInt;

			// A positive freeremainseconds shows the gold price; zero or less shows the free tag
			// instead.
			if(freeremainseconds>0)
			{
				Viewer.MupPrice.gameObject.SetActive(true);
				Viewer.MupPrice.text=gold.ToString();
				Viewer.FreeOneTag.SetActive(false);
			}
			else
			{
				Viewer.MupPrice.gameObject.SetActive(false);
				Viewer.FreeOneTag.SetActive(true);
			}
			// Price shows ten single draws, e.g. gold 280 gives 2800.
			Viewer.Price.text=(gold*10).ToString();

			cleanRewards();
			tenCardReward(herolist);
		}
	}

	/// <summary>
	/// Object.Destroy only takes effect at the end of the frame, so DetachChildren unparents the
	/// cards at once and the next grid Reposition no longer counts them.
	/// </summary>
	private void cleanRewards()
	{
		for(int i=0;i<rewardObjs.Length;i++)
		{
			UnityEngine.Object.Destroy(rewardObjs[i]);
			rewardObjs[i]=null;
		}
		Viewer.MupParent.DetachChildren();
	}

	private void setEnableClick()
	{
		Viewer.EnabledClick.SetActive(false);
	}
		
	/// <summary>
	/// Hides the single-card controls, then spawns one HeroCard per hero under MupParent and shows
	/// the multi-draw buttons.
	/// </summary>
	private void tenCardReward(List<JSONNode> herolist)
	{
		int cardNums=herolist.Count;
		Viewer.OneRewardObj.active=false;
		Viewer.PropNums.gameObject.active=false;
		Viewer.ViewHeroBtn.gameObject.active=false;
		Viewer.ContinueBuyBtn.gameObject.active=false;
		SceneConfig sceneConfig=SceneConfig.instance();
		for(int i=0;i<cardNums;i++)
		{
			JSONNode heroinfo=herolist[i]["info"];
			int stars=heroinfo["stars"].AsInt;
			
			Transform card=GameObject.Instantiate(Viewer.HeroCard) as Transform;
			card.parent=Viewer.MupParent;
			card.localPosition=new Vector3(0,0,0);
			// Each card starts turned 90 degrees on x at scale 4, then tweens to 0.85 in 0.2 s.
			// Both tweens wait 0.1 s times the card index, so card 3 starts at 0.3 s.
			card.localEulerAngles=new Vector3(90,0,0);
			card.localScale=new Vector3(4,4,4);
			ShopHeroIcon HeroIcon=card.GetComponent("ShopHeroIcon") as ShopHeroIcon;
			HeroIcon.Name.text=_root.getTextColorByStars(stars)+(string)heroinfo["name"];
			HeroIcon.HeadTexture.sprite=sceneConfig.LoadSprite("FightHead/"+(string)heroinfo["zhanjiangpic"]);
			HeroIcon.BackGoundTexture.mainTexture=sceneConfig.LoadTexture("CardBackGround/"+HeroUtil.getRoleIconBgTexture(stars));
			// Hides star slots from index stars upward; a 4-star hero keeps slots 0 to 3.
			for(int j=stars;j<HeroIcon.Stars.Length;j++)
			{
				HeroIcon.Stars[j].active=false;
			}
			HeroIcon.Grid.Reposition();
			rewardObjs[i]=card.gameObject;
			TweenScale anim=TweenScale.Begin(card.gameObject,0.2f,new Vector3(0.85f,0.85f,0.85f));
			anim.delay=0.1f*i;
			// The 0.001 s rotation makes the card snap from 90 degrees to upright once its delay
			// ends; from is set after Begin so it starts at 90.
			TweenRotation rotanim=TweenRotation.Begin(card.gameObject,0.001f,Quaternion.identity);
			rotanim.delay=0.1f*i;
			rotanim.from=new Vector3(90,0,0);
		}
		Viewer.MupGrid.Reposition();
		Viewer.MupBtnsObj.active=true;
	}
	
	/// <summary>
	/// Removes this screen's controller, then posts checkNextNode asynchronously.
	/// </summary>
	public void on_close_click(EventData e)
	{
		_root.MVCManagerInc.del_control("C_ShopCard");
		EventCenter.instance().asyn_send(this,"checkNextNode",null);
	}

	/// <summary>
	/// Only shows a system tip; nothing is shared.
	/// </summary>
	public void on_share_click(EventData e)
	{
		SceneConfig.instance().show_systemTips("功能暂未开放");
	}

	/// <summary>
	/// Opens the hero info controller and fills it with the sample hero for heroid, passing 3 as
	/// the second argument.
	/// </summary>
	public void on_view_click(EventData e)
	{
		C_HeroInfo herocontrol=new C_HeroInfo();
		_root.MVCManagerInc.add_control("C_HeroInfo",herocontrol);
		Hero heroinfo= _root.heroService.LoadSampleById(heroid);
		herocontrol.Modeler.SetInfo(heroinfo,3);
	}
	
	/// <summary>
	/// A single draw clears the shown cards at once; a ten draw shows EnabledClick instead. Both
	/// send code 12-2 with store_id and count as strings, e.g. store 7 and ten draws give store_id
	/// "7", count "10".
	/// </summary>
	public void on_buy_click(EventData e)
	{
		int type=(int)e.Data;
		if(type==1)
		{
			cleanRewards();
		}
		else
		{
			Viewer.EnabledClick.SetActive(true);
		}
		JSONNode body=new JSONClass();
		body["code"]=new JSONData("12-2");
		body["data"]=new JSONClass();
		body["data"]["store_id"]=new JSONData(shopid.ToString());
		body["data"]["count"]=new JSONData(type.ToString());
		_root.NetProxyInc.send_to_socket_php(body,true);
	}
}
