/*
 * One feedback row. setInfo sizes the background to the text height plus 10 and returns that plus
 * 40 as the row's vertical step; text height 30 gives 80.
 */
using UnityEngine;
/// <summary>
/// 反馈item
/// </summary>
public class FeedQuestItem : MonoBehaviour
{
    public UILabel Title;
    public UILabel Content;
    public UISprite ContentBg;

    public int setInfo(string title,string content)
    {
        Title.text = title;
        Content.text = content;

        ContentBg.height = Content.height + 10;
        return ContentBg.height + 40;
    }
}
