/*
 * Runs a recharge-gift panel. init registers responses and sends code 38-15 with type "1" to load.
 * Php_38_15 then branches on the tag: "1" fills dates, progress, countdown, the day preview strip
 * and the current day's rewards, and "2" refreshes the purse and opens a reward window. Tag "2"
 * follows the get button sending type "2". Preview items call previewListOnClick to show that
 * day's rewards in a popup, which closeRewardWindow empties. The popup reads jsonList, which is
 * stored only by a tag "1" response.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Collections.Generic;

public class M_RechargeGift : ModelBase
{
    public C_RechargeGift Controler;

    public V_RechargeGift Viewer;

    /// <summary>
    /// Per-day reward entries from the tag "1" response, indexed by day minus one.
    /// </summary>
    JSONArray jsonList;

    /// <summary>
    /// Seconds left in the event; countTime lowers it by one each second.
    /// </summary>
    long remainTime = 0;

    /// <summary>
    /// Popup icons only; destroyRewardWindow destroys and clears these.
    /// </summary>
    List<C_CommonIcon> rewardList = new List<C_CommonIcon>();

    /// <summary>
    /// Preview items in creation order; the position in this list sets each item's tween target and
    /// duration.
    /// </summary>
    List<Transform> previewList = new List<Transform>();

    public void init()
    {
        EventCenter.instance().asyn_add(this, "Php_38_15");

        EventCenter.instance().asyn_add(this, "Php_38_15_error");

        Viewer.WindowCloseBtn.onClick.Add(new EventDelegate(this, "closeRewardWindow", new EventData(this, null)));

        Viewer.WindowConfirmBtn.onClick.Add(new EventDelegate(this, "closeRewardWindow", new EventData(this, null)));

        Viewer.GetBtn.onClick.Add(new EventDelegate(this, "on_Get_click", new EventData(this, null)));

        // Sent during init, so the viewer links made by the controller must already exist.
        sendPhpMessage();
    }


    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_38_15");

        EventCenter.instance().remove(this, "Php_38_15_error");
    }

    void closeRewardWindow()
    {
        destroyRewardWindow();
    }

    void on_Get_click()
    {
        JSONNode jsonData = new JSONClass();

        jsonData["code"] = "38-15";

        // SimpleJSON creates the "data" object when this nested key is assigned. The value becomes
        // the string "2".
        jsonData["data"]["type"] = 2 + "";

        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }


    void sendPhpMessage()
    {
        JSONNode jsonData = new JSONClass();

        jsonData["code"] = "38-15";

        jsonData["data"]["type"] = 1 + "";

        _root.NetProxyInc.send_to_socket_php(jsonData, true);
    }

    void Php_38_15(EventData e)
    {
        JSONNode jsonData = e.Data as JSONNode;

        string tag = (string)jsonData["content"]["tag"];

        string status = (string)jsonData["content"]["status"];

        int todayGold = jsonData["content"]["todaygold"].AsInt;

        int maxGold = jsonData["content"]["maxgold"].AsInt;

        // This runs for both tags. For example, status "false" with todaygold 500 and maxgold 500
        // grays the button.
        if (status == "false" && todayGold >= maxGold)
        {
            getBtnChangeGray();
        }


        switch (tag)
        {
            case "1":

                jsonList = jsonData["content"]["rechargelist"] as JSONArray;

                setUI(jsonData);

                setPreviewList(jsonList);

                // drawindex is treated as a 1-based day; setCurrentReward reads jsonList[day-1].
                int day = jsonData["content"]["drawindex"].AsInt;

                setCurrentReward(day);

                break;

            case "2":

                _root.RefreshPurse(jsonData["content"]["purse"]);

                
                RewardData rData = new RewardData();

                JSONNode json = jsonData["content"]["rewards"];

                rData.init(_root, json);

                Transform prefab = Instantiate(Viewer.RewardMC) as Transform;
                // The reward window is placed under the NGUI root and registered as the
                // C_RewardWindow control before being built.
                prefab.parent = SceneConfig.instance().NGUIRoot.transform;
                prefab.localPosition = Vector3.zero;
                prefab.localScale = Vector3.one;

                C_RewardWindow rewardItem = new C_RewardWindow();
                _root.MVCManagerInc.add_control("C_RewardWindow", rewardItem);
                rewardItem.Build(prefab.gameObject, this.transform);
                rewardItem.Modeler.setInfo(rData);
               
                break;
        } 
    }


    void getBtnChangeGray()
    {
        // Disabling the collider stops NGUI from delivering clicks to the button.
        Viewer.GetBtn.GetComponent<BoxCollider>().enabled = false;

        Viewer.GetBtn.GetComponent<UISprite>().color = Color.blue;

        Viewer.GetText.text = "已 领 取";
    }

    void setUI(JSONNode jsonData)
    {
        // start and end times arrive as numeric strings; long.Parse throws if they are not
        // numeric.
        string startTime = DateTimeUtil.time_to_string_e8(long.Parse((string)jsonData["content"]["starttime"]));

        string endTime = DateTimeUtil.time_to_string_e8(long.Parse((string)jsonData["content"]["endtime"]));

        Viewer.StartTime.text = startTime + "至" + endTime;

        Viewer.RechargeGold.text = "[ff0000]" + (string)jsonData["content"]["todaygold"] + "[00ff00]/" + (string)jsonData["content"]["maxgold"];  // red + green +

        remainTime = long.Parse((string)jsonData["content"]["remaintime"]);

        // Cancelling first keeps only one countdown running if another tag "1" response arrives.
        // The countdown then fires at once and every second after.
        CancelInvoke();

        InvokeRepeating("countTime", 0.0f, 1.0f);
    }
    string getFormatTime(long time)
    {
        // Treats time as seconds since 1970-01-01 and formats with a 12-hour hh, so 86400 becomes
        // "1970年01月02日 12:00".
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime dt1 = dt.AddSeconds(time);
        return dt1.ToString("yyyy年MM月dd日 hh:mm");
    }

    void countTime()
    {
        if (remainTime <= 0)
        {
            CancelInvoke();

            Viewer.RemainTime.gameObject.SetActive(false);
        }
        else
        {
            // The seconds are added to DateTime's minimum date, so DayOfYear-1 gives whole days.
            // For example, 90061 seconds lands on day 2 at 01:01 and shows "1天1小时1分".
            DateTime dt = new DateTime();
            dt = dt.AddSeconds(remainTime);
            Viewer.RemainTime.text = (dt.DayOfYear - 1) + "天" + dt.Hour + "小时" + dt.Minute + "分";
            remainTime--;
        }
    }

    void setPreviewList(JSONArray jsonArray)
    {
        for (int i = 0; i < jsonArray.Count; i++)
        {
            Transform item = Instantiate(Viewer.PreviewItem) as Transform;

            previewList.Add(item);

            item.parent = Viewer.PreviewScrollview.transform;

            item.localScale = Vector3.one;

            // Every item starts at x=-330 and is given its 1-based day number.
            item.localPosition = new Vector3(-330, -10, 0);

            RechargeGiftPreviewItem pre = item.GetComponent<RechargeGiftPreviewItem>();

            pre.init(i + 1);
        }

        setPreviewListAnimation();
    }

    void setPreviewListAnimation()
    {
        for (int i = 0; i < previewList.Count; i++)
        {
            setItemAnimation(previewList[i], i);
        }
    }

    void setItemAnimation(Transform item,int index)
    {
        // Item index i moves to x=-200+130i over 0.15(i+1) seconds. For example, index 2 reaches
        // x=60 in 0.45 s, so later items arrive later and the strip slides in staggered.
        TweenPosition.Begin(item.gameObject, 0.15f * (index + 1), new Vector3(-200+index * 130,-10,0));
    }

    public void previewListOnClick(int day)
    {
        // The day from a preview item is 1-based, so it is converted to a jsonList index.
        setRewardWindow(day - 1);
    }

    void setRewardWindow(int index)
    {
        Viewer.rewardWindow.SetActive(true);

        JSONNode jsonNode = jsonList[index];

        for (int i = 0; i < 3; i++)
        {
            // Each day entry has reward slots under the keys "1", "2" and "3", each holding a
            // rewards string.
            string reward = (string)jsonNode[(i + 1) + ""]["rewards"];

            Transform prefab = Instantiate(Viewer.WindowItem) as Transform;
            prefab.parent = Viewer.WindowGrid.transform;
            prefab.localScale = Vector3.one;
            prefab.localPosition = Vector3.zero;

            C_CommonIcon cIcon = new C_CommonIcon();
            cIcon.Build(prefab.gameObject, this.transform);
            cIcon.Modeler.setRewardInfo(reward);
            // Tracked so closing the popup can destroy these icons.
            rewardList.Add(cIcon);
        }

        Viewer.WindowGrid.Reposition();
    }

    void destroyRewardWindow()
    {
        // Hides the popup, destroys each tracked icon controller, and then empties the list for
        // the next opening.
        Viewer.rewardWindow.SetActive(false);

        foreach (var item in rewardList)
        {
            item.Destroy();
        }

        rewardList.Clear();
    }

    void setCurrentReward(int day)
    {
        Viewer.Day.text = "第" + day + "天礼包";

        // The main grid uses the same three reward slots as the popup. These icons are not added
        // to rewardList, so closing the popup leaves them in place.
        JSONNode jsonNode = jsonList[day - 1];

        for (int i = 0; i < 3; i++)
        {
            string reward = (string)jsonNode[(i + 1) + ""]["rewards"];

            Transform prefab = Instantiate(Viewer.WindowItem) as Transform;
            prefab.parent = Viewer.Grid.transform;
            prefab.localScale = Vector3.one;
            prefab.localPosition = Vector3.zero;

            C_CommonIcon cIcon = new C_CommonIcon();
            cIcon.Build(prefab.gameObject, this.transform);
            cIcon.Modeler.setRewardInfo(reward);
        }

        Viewer.Grid.Reposition();
    }

}
