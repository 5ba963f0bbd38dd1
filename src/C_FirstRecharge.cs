using UnityEngine;

/// <summary>
/// Shows only its event panel view, with no model.
/// </summary>
public class C_FirstRecharge : ControlBase
{
	public override void Build()
	{
		name = "FirstRecharge";
		BuildView("V_FirstRecharge");
	}
}
