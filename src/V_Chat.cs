/*
 * Widget references for the chat window driven by M_Chat. The Tab arrays share one index per tab,
 * and the Feed fields belong to the feedback tab. ChatItemLeft and ChatItemRight are the templates
 * cloned for other players' messages and the player's own.
 */
using UnityEngine;

public class V_Chat : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger[] TabBtns;
    public UISprite[] TabSprites;
    public UILabel[] TabLabels;
    public GameObject[] TabObjs;
    public GameObject SendObj;
    public MVCEventTrigger SendBtn;
    public UIInput SendMsg;
    public UIInput SendName;
    public MVCEventTrigger ChangeIcon;
    public UIScrollView Scrollview;
    public Transform ChatItemLeft;
    public Transform ChatItemRight;

    public UISprite[] FeedType;
    public MVCEventTrigger[] FeedTypeBtn;
    public Transform FeedTab;
    public UIInput InputContent;
    public MVCEventTrigger[] FeedTabBtn;
    public MVCEventTrigger FeedSend;
    public MVCEventTrigger FeedCloseBtn;
    public GameObject[] FeedTabObjs;
    public UILabel[] FeedTabLabel;
    public Transform FeedItem;
    public UIScrollView FeedScrollview;
    public GameObject FeedSuccessObj;
    public MVCEventTrigger FeedSuccessClose;
    public MVCEventTrigger FeedSuccessConfirm;
}
