/*
 * Fills a piece popup from one JSON piece row: the icon, a background and name colour chosen by
 * its star count, the intro text and the held count. Close only hides the controller's view
 * object. Rob calls getRobList on the parent M_Treasure, so parent must be set before the button
 * is pressed.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Piece detail popup; Rob asks the treasure screen for the raid list of this piece.
/// </summary>
public class M_TreasurePieceInfo : ModelBase
{
	public V_TreasurePieceInfo Viewer;
	public C_TreasurePieceInfo Controler;
	
	public M_Treasure parent;
	
	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
		Viewer.RobBtn.onClick.Add(new EventDelegate(this, "on_RobBtn_click", new EventData(this)));
	}
	
	public void setInfo(JSONNode piece, int count)
	{
		int stars = piece["stars"].AsInt;
		Viewer.Icon.spriteName = piece["icon1"];
		Viewer.IconBg.color = HeroUtil.bgColor(stars);
		// The explicit string cast makes the JSON node join the colour tag as its text value.
		Viewer.Name.text = _root.getTextColorByStars(stars) + (string)piece["name"];
		Viewer.Intro.text = piece["intro"];
		Viewer.Nums.text = "拥有：" + count;
	}
	
	public void on_CloseBtn_click(EventData e)
	{
		Controler.ViewerGameObj.SetActive(false);
	}
	
	public void on_RobBtn_click(EventData e)
	{
		parent.getRobList();
	}
}
