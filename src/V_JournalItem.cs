using UnityEngine;

/// <summary>
/// One line of the mineral journal.
/// </summary>
public class V_JournalItem : MonoBehaviour {
	public UILabel des;
	public UILabel level;
	public UILabel time;
	public UISprite icon;
}
