using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// One treasure plate: its big picture and name, with its pieces in a row at IconMC;
/// FlashMC lights when the set is complete.
/// </summary>
public class M_TreasurePlate : ModelBase
{
	public V_TreasurePlate Viewer;
	public C_TreasurePlate Controler;
	
	public M_Treasure parent;
	private List<C_TreasureIcon> iconList;
	
	public void init()
	{
		iconList = new List<C_TreasureIcon>();
	}
	
	public void setInfo(JSONNode treasure)
	{
		string id = treasure["id"];
		Viewer.Icon.mainTexture = SceneConfig.instance().LoadTexture("Treasure/" + (string)treasure["icon2"]);
		Viewer.Name.text = treasure["name"];
		
		List<JSONNode> pieces = parent.getPieces(id);
		for (int i = 0; i < pieces.Count; i++) {
			GameObject mc = parent.clone(parent.Viewer.IconMC, Viewer.IconMC);
			mc.transform.localPosition = new Vector3((i - (pieces.Count - 1) / 2f) * 110, 0, 0);
			C_TreasureIcon icon = new C_TreasureIcon();
			icon.Build(mc, transform);
			icon.Modeler.parent = parent;
			icon.Modeler.setInfo(pieces[i], parent.getCount(pieces[i]["id"].AsInt));
			iconList.Add(icon);
		}
		Viewer.FlashMC.gameObject.SetActive(parent.canCombine(id));
	}
	
	public void Destroy()
	{
		foreach (C_TreasureIcon icon in iconList) icon.Destroy();
		iconList.Clear();
	}
}
