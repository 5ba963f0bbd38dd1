using UnityEngine;

/// <summary>
/// One guild news line.
/// </summary>
public class V_MoveItem : MonoBehaviour {
	public UILabel Content;
	public UILabel Time;
}
