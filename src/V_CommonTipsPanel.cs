/*
 * Holds the common tips panel's two buttons, tip text and confirm button graphics.
 */
using UnityEngine;

public class V_CommonTipsPanel : MonoBehaviour
{
	public MVCEventTrigger ConfirmBtn;
	public MVCEventTrigger CancelBtn;
	public UILabel Tips;
	public UISprite ButtonSprite;
	public UILabel ButtonLabel;
}
