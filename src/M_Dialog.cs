using UnityEngine;

/// <summary>
/// 对话: one line of a story; a click on it closes it and lets the paused script go on.
/// </summary>
public class M_Dialog : ModelBase {

	public V_Dialog Viewer;

	public void init(string _head, string _name, string _content) {
		Viewer = Controler.ViewerGameObj.GetComponent(typeof(V_Dialog)) as V_Dialog;
		Viewer.Head.spriteName = _head;
		Viewer.Name.text = _name;
		Viewer.Content.text = _content;
		Viewer.NextBt.onClick.Add(new EventDelegate(this, "on_NextBt_click", new EventData(this)));
	}

	public void on_NextBt_click(EventData _ED) {
		Controler.Destroy();
		EventCenter.instance().send(this, "event_in", "dialog");
	}
}
