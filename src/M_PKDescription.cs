using UnityEngine;

/// <summary>
/// Rules of the championship: a fixed text panel with a close button.
/// </summary>
public class M_PKDescription : ModelBase {
	public V_PKDescription Viewer;
	public C_PKDescription Controler;

	public void init() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
	}

	public void on_CloseBtn_click(EventData e) {
		_root.MVCManagerInc.del_control("C_PKDescription");
	}
}
