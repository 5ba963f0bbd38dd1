// Stand-in for NGUI's layout and scrolling (UIGrid, UITable, UIWrapContent, UIScrollView, UICenterOnChild, SpringPanel).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer {
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update () { if (repositionNow) { repositionNow = false; Reposition(); } }

	// Active children by index: along a line, then the next line (maxPerLine 0: one line).
	public void Reposition () {
		int i = 0;
		foreach (Transform t in UITable.ActiveChildren(transform)) {
			int a = maxPerLine > 0 ? i % maxPerLine : i, b = maxPerLine > 0 ? i / maxPerLine : 0;
			if (arrangement == Arrangement.Vertical) { int c = a; a = b; b = c; }
			t.localPosition = new Vector3(a * cellWidth, -b * cellHeight, t.localPosition.z);
			i++;
		}
	}

	// Project-modified: destroys the children.
	public void Clear () {
		for (int i = transform.childCount - 1; i >= 0; i--) Destroy(transform.GetChild(i).gameObject);
	}
}

public class UITable : UIWidgetContainer {
	public bool repositionNow;

	void Update () { if (repositionNow) { repositionNow = false; Reposition(); } }

	// Stacks the active children downwards by the height of their widgets.
	public void Reposition () {
		float y = 0f;
		foreach (Transform t in ActiveChildren(transform)) {
			t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
			y -= NGUIMath.CalculateRelativeWidgetBounds(t, t).size.y;
		}
	}

	internal static List<Transform> ActiveChildren (Transform parent) {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; i++)
			if (parent.GetChild(i).gameObject.activeSelf) list.Add(parent.GetChild(i));
		return list;
	}
}

// Lays the rows out downwards, itemSize apart, in the order of their current height.
public class UIWrapContent : MonoBehaviour {
	public int itemSize = 100;
	public int minIndex;
	public int maxIndex;

	public void SortBasedOnScrollMovement () {
		List<Transform> list = UITable.ActiveChildren(transform);
		Transform[] rows = list.ToArray();
		float[] keys = new float[rows.Length];
		for (int i = 0; i < rows.Length; i++) keys[i] = -rows[i].localPosition.y;
		System.Array.Sort(keys, rows);
		for (int i = 0; i < rows.Length; i++) rows[i].localPosition = new Vector3(0f, -i * itemSize, 0f);
	}
}

public class UIScrollView : MonoBehaviour {
	public delegate void OnDragNotification ();
	public OnDragNotification onDragFinished;
	Vector3? mStart;

	void Start () { mStart = transform.localPosition; }
	public void ResetPosition () { if (mStart != null) transform.localPosition = mStart.Value; }
	public void MoveRelative (Vector3 relative) { transform.localPosition += relative; }
	public void UpdatePosition () { }
}

// Sits under the scroll view; centres the child nearest to the view's centre (the scroll view's parent origin).
public class UICenterOnChild : MonoBehaviour {
	public delegate void OnCenterCallback (GameObject centeredObject);
	public OnCenterCallback onCenter;

	Transform View { get { return transform.parent != null ? transform.parent : transform; } }
	Vector3 Centre { get { return View.parent != null ? View.parent.position : Vector3.zero; } }

	public void Recenter () {
		Transform best = null;
		float dist = float.MaxValue;
		foreach (Transform t in UITable.ActiveChildren(transform)) {
			float d = NGUIMath.SqrDistance(t.position, Centre);
			if (d < dist) { dist = d; best = t; }
		}
		if (best != null) CenterOn(best);
	}

	public void CenterOn (Transform target) {
		SpringPanel.Begin(View.gameObject, View.localPosition - (target.position - Centre), 8f);
		if (onCenter != null) onCenter(target.gameObject);
	}
}

// On a page of a UICenterOnChild: a drag of the page ends with that page centred (NGUI drags the scroll view, and
// the centring on release picks the page brought to the middle).
public class UIDragScrollView : MonoBehaviour {
	void OnDragEnd () {
		for (Transform t = transform.parent; t != null; t = t.parent) {
			UICenterOnChild c = t.GetComponent<UICenterOnChild>();
			if (c != null) { c.CenterOn(transform); return; }
		}
	}
}

// Moves its object's localPosition towards target, faster with higher strength.
public class SpringPanel : MonoBehaviour {
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength) {
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = (SpringPanel)go.AddComponent(typeof(SpringPanel));
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update () {
		Vector3 p = Vector3.Lerp(transform.localPosition, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
		if (NGUIMath.SqrDistance(p, target) < 0.01f) { p = target; enabled = false; }
		transform.localPosition = p;
	}
}
