using UnityEngine;

/// <summary>
/// Lost occupy fight (29-2): behaves as the grab-fight result window, Comfirm returns to Mineral.
/// </summary>
public class M_OccupyFightLost : M_GrabFightLost {
	public C_OccupyFightLost Controler;
}
