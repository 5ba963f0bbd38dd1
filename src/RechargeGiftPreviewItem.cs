/*
 * Preview tile for one gift day. It shows the day number given by init, and on click it sends that
 * day to C_RechargeGift's previewListOnClick.
 */
using UnityEngine;

public class RechargeGiftPreviewItem : MonoBehaviour
{
    MainCore _root;

    public UILabel Day;

    public MVCEventTrigger Btn;

    int day;

    void Awake()
    {
        // The root and the click handler are set up in Awake, before init supplies the day.
        _root = SceneConfig.instance()._root;

        Btn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, null)));
    }

    public void init(int day)
    {
        Day.text = day + string.Empty;

        this.day = day;
    }

    void on_click()
    {
        _root.MVCManagerInc.send("C_RechargeGift", "previewListOnClick", day);
    }
}
