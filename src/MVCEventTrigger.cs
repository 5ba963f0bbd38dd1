using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Click source of the views: a click on the object runs the bound delegates.
/// </summary>
public class MVCEventTrigger : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		EventDelegate.Execute(onClick);
	}
}
