using UnityEngine;

/// <summary>
/// One chapter of the campaign: its points in fixed slots, with page buttons between chapters.
/// </summary>
public class V_NormalCopy : MonoBehaviour {
	public UILabel CopyName;
	public UILabel CopyStars;
	public MVCEventTrigger PrevBtn;
	public MVCEventTrigger NextBtn;
	public MVCEventTrigger[] PointBtns;
	public UILabel[] PointNames;
	public UILabel[] PointStars;
}
