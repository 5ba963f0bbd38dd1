/*
 * Closes the money tree reward-tiers popup. init wires the close button, whose click removes the
 * C_MoneyTreeRewards control.
 */
using UnityEngine;

/// <summary>
/// Money tree reward tiers popup.
/// </summary>
public class M_MoneyTreeRewards : ModelBase {
	public V_MoneyTreeRewards Viewer;
	public C_MoneyTreeRewards Controler;

	public void init() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
	}

	public void on_CloseBtn_click(EventData e) {
		_root.MVCManagerInc.del_control("C_MoneyTreeRewards");
	}

	public void Destroy() {
	}
}
