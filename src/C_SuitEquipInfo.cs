using UnityEngine;

/// <summary>
/// Suit equipment popup: the equip info model with the suit view prefab, registered as "C_EquipInfo".
/// </summary>
public class C_SuitEquipInfo : C_EquipInfo
{
	public override void Build()
	{
		name = "C_EquipInfo";
		BuildModel(typeof(M_EquipInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipInfo)) as M_EquipInfo;
		Modeler.Controler = this;
		BuildView("V_SuitEquipInfo");
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipInfo)) as V_EquipInfo;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
