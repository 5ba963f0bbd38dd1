using UnityEngine;
using SimpleJSON;

/// <summary>
/// Icon of a treasure (in the strip) or of a piece (on a plate) with the held count; the board
/// greys it while none is held.
/// </summary>
public class M_TreasureIcon : ModelBase
{
	public V_TreasureIcon Viewer;
	public C_TreasureIcon Controler;
	
	public M_Treasure parent;
	private JSONNode info;
	
	public void init()
	{
		Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_IconBtn_click", new EventData(this)));
	}
	
	public void setInfo(JSONNode _info, int count)
	{
		info = _info;
		Viewer.Icon.spriteName = info["icon1"];
		Viewer.IconBg.color = HeroUtil.bgColor(info["stars"].AsInt);
		Viewer.Num.text = count.ToString();
		Viewer.NumBg.gameObject.SetActive(count > 0);
		Viewer.BgBoard.SetActive(count == 0);
	}
	
	public void on_IconBtn_click(EventData e)
	{
		parent.onIconClick(info);
	}
}
