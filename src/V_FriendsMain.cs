/*
 * Holds, as inspector-set fields, the widgets of the friends screen and its popups: tab buttons,
 * the add, leave-word, delete, challenge and blacklist dialogs, counters, empty-list markers and a
 * row template. There are no methods, so opening, closing and filling these parts is done by other
 * classes.
 */
using UnityEngine;

/// <summary>
/// Friends screen: four tabs and their popups.
/// </summary>
public class V_FriendsMain : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	/// <summary>
	/// TabBtns, Panels and TabSprite are unsized arrays filled from the prefab. Code that pairs
	/// them by index depends on the prefab giving them matching lengths and order.
	/// </summary>
	public MVCEventTrigger[] TabBtns;
	public MVCEventTrigger RefreshRecommend;
	public MVCEventTrigger CloseAddPanel;
	public MVCEventTrigger SearchFriend;
	public MVCEventTrigger AddConfirm;
	public MVCEventTrigger AddCancle;
	public MVCEventTrigger[] FriendBtn;
	public MVCEventTrigger FriendComClose;
	public MVCEventTrigger LeaveWordComfirm;
	public MVCEventTrigger LeaveWordClose;
	public MVCEventTrigger LeaveWordCancle;
	public MVCEventTrigger DelectClose;
	public MVCEventTrigger DelectCancle;
	public MVCEventTrigger DelectComfirm;
	public MVCEventTrigger ChallengeCancle;
	public MVCEventTrigger ChallengeClose;
	public MVCEventTrigger ChallengeComfirm;
	public MVCEventTrigger BlackCancleCancle;
	public MVCEventTrigger BlackCancleClose;
	public MVCEventTrigger BlackCancleComfirm;
	public MVCEventTrigger GetAllPower;
	public UIInput AddWords;
	public UIInput LeaveWordText;
	public UIInput SearchName;
	public UILabel RedPotNum;
	public UILabel FriendRemain;
	public UILabel UserRemain;
	public UILabel CanChallenge;
	public UILabel HasChallenge;
	public UILabel FriendNum;
	public UILabel GetPowerRemain;
	public UILabel BlackNum;
	public UILabel FriendComName;
	public UILabel DelectNam;
	public Transform AddFriendPanel;
	public Transform RedPot;
	public Transform FriendChallenge;
	public Transform FriendCom;
	public Transform BlackAlert;
	public Transform LeaveWord;
	public Transform DelectFriend;
	/// <summary>
	/// Unset references read as null, so each one must be wired in the prefab before any code
	/// touches it.
	/// </summary>
	public GameObject FriendEmpty;
	public GameObject PowerEmpty;
	public GameObject BlackEmpty;
	public Transform FriendItem;
	public Transform FriendPanel;
	public Transform NewFriendPanel;
	public Transform PowerScroll;
	public Transform BlackPanel;
	public Transform[] Panels;
	public UISprite[] TabSprite;
}
