using UnityEngine;

/// <summary>
/// Shows only its event panel view, with no model.
/// </summary>
public class C_LuckyTurn : ControlBase
{
	public override void Build()
	{
		name = "LuckyTurn";
		BuildView("V_LuckyTurn");
	}
}
