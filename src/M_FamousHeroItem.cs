/*
 * Shows one hero's favor level, name, head picture and a color chosen by star count in the hero
 * picker list. Clicking it centers that hero on the favor screen and closes the list.
 */
using UnityEngine;
using SimpleJSON;
using SysUtils;

//FamousHeroItem的Model基类
public class M_FamousHeroItem : ModelBase
{
	public V_FamousHeroItem Viewer;
	public C_FamousHeroItem Controler;
	
	private int heroId;
	
	//初始化
	public void init ()
	{
		Viewer.HeroPicClick.onClick.Add(new EventDelegate(this, "on_HeroPic_click", new EventData(this, null)));
	}
		
	//析构
	public void Destroy ()
	{
	}
	
	public void setInfo(JSONNode info)
	{
		Viewer.HeroFavor.text = info["starlevel"];
		heroId = info["star_id"].AsInt;
		
		JSONNode tmpJsonInfo;
		string querySql = "SELECT * FROM sg_hero WHERE id =" + heroId;
		SQLiteQuery _Qr = new SQLiteQuery(_root.ConnDBInc.DB, querySql);
		while (_Qr.Step()){
			tmpJsonInfo = _Qr.GetOneData();
			Viewer.HeroName.text = tmpJsonInfo["name"];
			Viewer.HeroPic.spriteName = tmpJsonInfo["headpic"];	
			int averageStar = tmpJsonInfo["stars"].AsInt;
			// Exactly 4 stars gives cyan. Any other star count gives magenta.
			if (averageStar == 4)
			{
				Viewer.HeroName.color = Color.cyan;
				Viewer.HeroBg.color = Color.cyan;
			} else
			{
				Viewer.HeroName.color = Color.magenta;
				Viewer.HeroBg.color = Color.magenta;
			}
		}
		_Qr.Release();
	}
	
	public void on_HeroPic_click(EventData e)
	{
		// Finds the favor screen by object name "FamousGeneral" and centers it on this hero by its
		// star id.
		GameObject.Find ("FamousGeneral").GetComponent<M_FamousGeneral>().setSelectedHeroShow(heroId);
		_root.MVCManagerInc.del_control("C_GeneralList");
	}
}
