/*
 * Loads a hero's image into the view. setHeroPic reads star_id, takes the icon name from the
 * sg_star row with that id, and loads that texture under DialogHead/ through SceneConfig. It then
 * resizes the widget to the texture, and Destroy has SceneConfig release textures.
 */
using UnityEngine;
using SimpleJSON;

public class M_GeneralPic : ModelBase 
{
	public V_GeneralPic Viewer;
	public C_GeneralPic Controler;
	
	public void init()
	{
	}
	
	public void setHeroPic(JSONNode _generalData)
	{
		JSONNode dataStar;
		SceneConfig tmpSceneConfigInc = SceneConfig.instance();
		int herostar_id = _generalData["star_id"].AsInt;
		string heroPath = string.Empty;
		string tmpQueryStr = "SELECT * FROM sg_star WHERE id =" + herostar_id;
		SQLiteQuery tmpQuery = new SQLiteQuery(_root.ConnDBInc.DB, tmpQueryStr);
		// With several matching rows, the last icon wins.
		while(tmpQuery.Step())
		{
			dataStar = tmpQuery.GetOneData();
			heroPath = dataStar["icon"];
		}
		tmpQuery.Release();
		Viewer.HeroPic.mainTexture = tmpSceneConfigInc.LoadTexture("DialogHead/" + heroPath);
		Viewer.HeroPic.MakePixelPerfect();
	}
	
	public void Destroy()
	{
		SceneConfig tmpSceneConfigInc = SceneConfig.instance();
		tmpSceneConfigInc.ReleaseTexture();		
	}
}
