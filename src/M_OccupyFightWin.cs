using UnityEngine;

/// <summary>
/// Won occupy fight (29-2): behaves as the grab-fight result window, Comfirm returns to Mineral.
/// </summary>
public class M_OccupyFightWin : M_GrabFightWin {
	public C_OccupyFightWin Controler;
}
