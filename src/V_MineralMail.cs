using UnityEngine;

/// <summary>
/// Mail list of the flying-dragon fights; MailItem is the row template.
/// </summary>
public class V_MineralMail : MonoBehaviour {
	public MVCEventTrigger closeBtn;
	public UIScrollView ScrollView;
	public UIGrid Grid;
	public Transform MailItem;
}
