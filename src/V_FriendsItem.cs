/*
 * Widget references of one friends row, set in the prefab. The class has no code of its own.
 */
using UnityEngine;

/// <summary>
/// One row of the friends lists.
/// </summary>
public class V_FriendsItem : MonoBehaviour {
	public MVCEventTrigger GreenBtn;
	public MVCEventTrigger BlueBtn;
	public MVCEventTrigger MoreFriend;
	public MVCEventTrigger OtherBtn;
	public UISprite BlueSprite;
	public UISprite BlueBtnSprite;
	public UILabel Power;
	public UILabel Level;
	public UILabel Name;
	public UILabel State;
	public UILabel GreenBtnLabel;
	public Transform UserInfo;
}
