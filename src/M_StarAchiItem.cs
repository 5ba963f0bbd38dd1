/*
 * Fills one achievement entry by comparing the favor a player has with the favor it needs. It
 * shows the reached layout, or otherwise the progress layout with GrayBg, a counter and a slider.
 */
using UnityEngine;
using SimpleJSON;

public class M_StarAchiItem : ModelBase 
{
	public V_StarAchiItem Viewer;
	public C_StarAchiItem Controler;
	
	public void init()
	{
	}
	
	public void Destroy()
	{
	}
	
	public void setInfo(JSONNode itemInfo,int gotFavorNum)
	{
		int needFavorNum = itemInfo["needstarlevel"].AsInt;
		// Reaching exactly the needed value counts as reached. With needstarlevel 0, any
		// non-negative count takes this branch, so the division below is not hit.
		if ( gotFavorNum >= needFavorNum )
		{
			Viewer.AchiName1.text = itemInfo["name"];
			Viewer.AchiNeedFavor1.text = needFavorNum.ToString();
		}
		else
		{
			Viewer.Active.active = false;
			Viewer.Inactive.active = true;
			Viewer.GrayBg.active = true;
			Viewer.WhetherComplete.active = false;
			
			Viewer.AchiName2.text = itemInfo["name"];
			Viewer.FavorPercent.text = gotFavorNum.ToString() + "/" + needFavorNum.ToString();
			// For example, 30 of 50 gives a slider value of 0.6 and the label "30/50".
			Viewer.FavorValue.value = (gotFavorNum * 1.0f) / (needFavorNum);
			Viewer.AchiNeedFavor2.text = needFavorNum.ToString();
			
			Viewer.ItemPic.color = new Color(0,0,1);
			Viewer.ItemPicBg.color = new Color(0,0,1);
			Viewer.NeededFavor.color = Color.white;
		}
		
		Viewer.NeededFavor.text = needFavorNum.ToString();
	}
}
