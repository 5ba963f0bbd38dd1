// Stand-in for NGUI's input controls (UIButton, UIImageButton, UIToggle, UIPopupList, UIInput, UIProgressBar, UISlider, drag and sound helpers).
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer {
	public Color defaultColor = Color.white;
}

public class UIButton : UIButtonColor {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;
	public string normalSprite;
	void OnClick () { if (isEnabled) EventDelegate.Execute(onClick); }
}

// Project-modified: has its own onClick list.
public class UIImageButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite;
	void OnClick () { EventDelegate.Execute(onClick); }
}

public class UIToggle : UIWidgetContainer {
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue, mStarted;
	// As in NGUI, a value set before Start is only kept, and Start reports it; a change made while
	// a toggle reports its own change is not reported.
	public bool value {
		get { return mValue; }
		set { if (mValue != value) { mValue = value; if (mStarted) Report(); } }
	}
	void Start () { mStarted = true; if (mValue) Report(); }
	void Report () {
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onChange); } finally { current = null; }
	}
	void OnClick () { value = !value; }
}

public class UIPopupList : UIWidgetContainer {
	public static UIPopupList current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;
	public string value {
		get { return mValue; }
		set {
			if (mValue == value) return;
			mValue = value;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
}

public class UIInput : MonoBehaviour {
	public string value = "";
	public string text { get { return value; } set { this.value = value; } }
}

public class UIProgressBar : UIWidgetContainer {
	float mValue;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIPlaySound : MonoBehaviour { }

public class UIDragObject : MonoBehaviour { }

// Moves itself: a drag starts it from its parent, the release goes back there (no UIDragDropContainer is used).
public class UIDragDropItem : MonoBehaviour {
	protected Transform mTrans { get { return transform; } }
	protected Transform mParent;
	void OnDragStart () { OnDragDropStart(); }
	void OnDragEnd () { OnDragDropRelease(EngineHost.Hovered); }
	protected virtual void OnDragDropStart () { mParent = mTrans.parent; }
	protected virtual void OnDragDropRelease (GameObject surface) { mTrans.parent = mParent; }
}
