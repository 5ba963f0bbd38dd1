using UnityEngine;

/// <summary>
/// Shows only its event panel view, with no model.
/// </summary>
public class C_SearchTreasure : ControlBase
{
	public override void Build()
	{
		name = "SearchTreasure";
		BuildView("V_SearchTreasure");
	}
}
