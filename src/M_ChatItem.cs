/*
 * Model for one chat row. setInfo fills the icon, frame colour, name, text and VIP label from a
 * message node, resizes the bubble, and returns the row height that M_Chat uses to place the next
 * row. The icon button opens the player's own info screen for their own messages; for others it
 * calls C_Chat.iconClick with this row's index.
 */
using UnityEngine;
using SimpleJSON;

public class M_ChatItem : ModelBase
{
    public V_ChatItem Viewer;
    public C_ChatItem Controler;

    /// <summary>
    /// Position of this message in its tab's list, sent back to C_Chat so the entry can be found
    /// again.
    /// </summary>
    private int index;
    private bool isUserSelf;

    public void init()
    {
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_IconBtn_click", new EventData(this, null)));
    }

    public int setInfo(JSONNode info, bool isUser,int mIndex)
    {
        this.index = mIndex;
        isUserSelf = isUser;
        int gender = info["userinfo"]["gender"].AsInt ;
        int heroid = info["userinfo"]["hero_id"].AsInt;
        JSONNode moUserInfo = HeroUtil.getRoleUserInfoByHeroId(heroid);
        //头像
        info["userinfo"]["headpic"] = HeroUtil.getUserIconSpriteName(gender);
        info["userinfo"]["stars"] = moUserInfo["stars"];
        Viewer.Icon.spriteName = info["userinfo"]["headpic"];
        //头像框
        int _rank = moUserInfo["stars"].AsInt;
        Viewer.IconBg.color = HeroUtil.bgColor(_rank);
        //名字
        Viewer.Name.text = HeroUtil.getUserNameColor(gender) + info["userinfo"]["nickname"];
        //内容
        Viewer.Content.text = (string)info["content"];
        // A text height of 28 or less counts as one line. The bubble then shrinks to the printed
        // width plus 33, and own messages align right.
        if (Viewer.Content.height <= 28)
        {//1行字
            if (isUser)
            {
                Viewer.Content.alignment = NGUIText.Alignment.Right;
            }

            Viewer.ContentBg.width = (int)Viewer.Content.printedSize.x + 33;
        }
        //vip
        int _vip = info["userinfo"]["vip"].AsInt;
        if (_vip > 0)
        {
            Viewer.Vip.text = "VIP" + _vip;
        }
        // The bubble is the text height plus 26, and the row adds 50 more, with a floor of 130. A
        // text height of 28 gives a bubble of 54 and a row of 104, so 130 is returned.
        int height = Viewer.Content.height + 26;
        Viewer.ContentBg.height = height;
        height += 50;
        return Mathf.Max(height,130);//130是整个item的最小高度
    }

    public void on_IconBtn_click(EventData e)
    {
        if (isUserSelf)
        {//打开个人信息界面
            C_UserInfo mCUserInfo = new C_UserInfo();
            _root.MVCManagerInc.add_control("C_UserInfo", mCUserInfo);
        }
        else
        {
            _root.MVCManagerInc.send("C_Chat", "iconClick", index);
        }
    }
}
