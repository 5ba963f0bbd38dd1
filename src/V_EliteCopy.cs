using UnityEngine;

/// <summary>
/// Elite points in fixed slots and the attempts left today.
/// </summary>
public class V_EliteCopy : MonoBehaviour {
	public UILabel RemainNums;
	public MVCEventTrigger[] PointBtns;
	public UILabel[] PointNames;
	public UILabel[] PointStars;
}
