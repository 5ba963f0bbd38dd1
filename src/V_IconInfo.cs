/*
 * Widgets for the player info popup driven by M_IconInfo. LeaveMsgObj is the leave-message panel,
 * with its input, a send button and two close buttons; it is hidden again after a message is sent.
 */
using UnityEngine;

public class V_IconInfo : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger CheckInfoBtn;
    public MVCEventTrigger AddFriendBtn;
    public MVCEventTrigger ChatBtn;
    public MVCEventTrigger AddBlackBtn;
    public MVCEventTrigger LeaverMsgBtn;
    public MVCEventTrigger BackBtn;
    public UISprite Icon;
    public UISprite IconBg;
    public UILabel Name;
    public UILabel Level;
    public UILabel Power;

    public GameObject LeaveMsgObj;
    public MVCEventTrigger LeaveMsgCloseBtn;
    public MVCEventTrigger LeaveMsgSendBtn;
    public MVCEventTrigger LeaveMsgClose1Btn;
    public UIInput LeaveMsgInput;
}
