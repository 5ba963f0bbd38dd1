/*
 * Reuses the equipment info model and view types for treasures. Build names itself C_EquipInfo,
 * creates an M_EquipInfo model and loads the V_TreasureInfo view, reading its V_EquipInfo
 * component. Destroy removes both game objects directly after clearing the model.
 */
using System;

using UnityEngine;

public class C_TreasureInfo : C_EquipInfo
{
	public V_EquipInfo Viewer;

	public M_EquipInfo Modeler;

	public C_TreasureInfo()
	{
	}

	public override void Build()
	{
		this.name = "C_EquipInfo";
		base.BuildModel(typeof(M_EquipInfo));
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_EquipInfo)) as M_EquipInfo;
		this.Modeler.Controler = this;
		base.BuildView("V_TreasureInfo");
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_EquipInfo)) as V_EquipInfo;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		UnityEngine.Object.Destroy(this.ViewerGameObj);
		UnityEngine.Object.Destroy(this.ModelerGameObj);
	}
}
