/*
 * Drives the contest screen. init registers handlers for server replies 39-1, 39-2, 39-4 and 39-6,
 * wires the view's buttons and requests 39-1. Those replies fill the labels, the three opponent
 * slots and the revenge list, and restart a one-second countdown through setCoolTime. A fight
 * button either sends a battle request for the chosen opponent or, once free attempts are spent,
 * shows a purchase prompt; confirming it sends 39-6, and that reply sends the same battle request.
 * The reward panel is filled from a 39-4 reply and emptied on close, and Destroy must run to drop
 * the handlers.
 */
using UnityEngine;
using System.Collections;

public class M_Contest : ModelBase {
    public C_Contest Controler;
    public V_Contest Viewer;

    /// <summary>
    /// Selects the tab that refreshBtnState shows: 1 hides the enemy panel and 2 shows it, while
    /// any other value changes nothing.
    /// </summary>
    int switchBtnState = 1;

    /// <summary>
    /// Holds the controllers of the reward rows built by setRewardItem, so that destroyRewardList
    /// can tear them down when the panel closes.
    /// </summary>
    ArrayList rewardList = new ArrayList();

    /// <summary>
    /// Seconds left on the refresh countdown. Replies 39-1 and 39-2 set it, and each CountTimer
    /// tick lowers it by one.
    /// </summary>
    private int _coolTime;
    private int freeTimesHas;
    private int freeTimesRemain;
    private int buyTimesHas;
    private int buyTimesRemain;

    private TipPanel tipPanel;

    private Color SelectBtnColor ;
    private Color SelectTextColor;

    /// <summary>
    /// Challenge list from the latest 39-1 or 39-2 reply. sendChallengeRequest reads the entry at
    /// playerIndex, so a fight can only be sent after one of those replies has arrived.
    /// </summary>
    private SimpleJSON.JSONArray playerInfoList;
    /// <summary>
    /// Slot of the chosen opponent. fighting_on_click sets it, and sendChallengeRequest reads it
    /// later, including after the purchase round trip.
    /// </summary>
    private int playerIndex = 0;


    public void init() {
        // Handlers are registered before sendPhp makes the request, so the 39-1 reply already has
        // a receiver.
        EventCenter.instance().asyn_add(this,"Php_39_1");
        EventCenter.instance().asyn_add(this,"Php_39_4");
        EventCenter.instance().asyn_add(this,"Php_39_2");
        EventCenter.instance().asyn_add(this,"Php_39_6");

        setButtonListener();

        sendPhp();

        SelectBtnColor = Viewer.SwitchBtn[0].GetComponent<UISprite>().color;
        SelectTextColor = Viewer.SwitchText[0].color;
    }



    /// <summary>
    /// Removes every handler registered in init, including Php_39_6.
    /// </summary>
    public void Destroy() {
        EventCenter.instance().remove(this,"Php_39_1");
        EventCenter.instance().remove(this, "Php_39_2");
        EventCenter.instance().remove(this, "Php_39_4");
        EventCenter.instance().remove(this, "Php_39_6");
        SceneConfig.instance().ReleaseTexture();
    }

    void setButtonListener() {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "return_on_click", new EventData(this, null)));

        Viewer.SwitchBtn[0].onClick.Add(new EventDelegate(this, "contest_on_click", new EventData(this, null)));
        Viewer.SwitchBtn[1].onClick.Add(new EventDelegate(this, "enemy_on_click", new EventData(this, null)));

        Viewer.RewardOpenBtn.onClick.Add(new EventDelegate(this, "open_reward_on_click", new EventData(this, null)));
        Viewer.RewardCloseBtn.onClick.Add(new EventDelegate(this, "close_reward_on_click", new EventData(this, null)));

        Viewer.OpenRankingBtn.onClick.Add(new EventDelegate(this, "open_ranking_on_click", new EventData(this, null)));
        Viewer.RefreshBtn.onClick.Add(new EventDelegate(this, "refresh_on_click", new EventData(this, null)));

        // Each fight button carries a tag from Plyer0 to Plyer2, which fighting_on_click maps back
        // to a slot index.
        for (int i = 0; i < 3; i++) {
            Viewer.PlayerFightingBtn[i].onClick.Add(new EventDelegate(this, "fighting_on_click", new EventData(this, "Plyer" + i)));
        }
    }

    void sendPhp() {
        SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
        data["code"] = "39-1";
        data["data"] = "";
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    void Php_39_1(EventData e) {
        SimpleJSON.JSONNode data = e.Data as SimpleJSON.JSONNode;

        // The counts are kept in fields because fighting_on_click and showTipPanel read them
        // later. The labels show the remaining count over remaining plus the other count, so
        // challengenums 2 and remainchallengenums 3 display 3/5.
        freeTimesHas = data["content"]["assaultdata"]["challengenums"].AsInt;
        freeTimesRemain = data["content"]["assaultdata"]["remainchallengenums"].AsInt;
        buyTimesHas = data["content"]["assaultdata"]["buynums"].AsInt;
        buyTimesRemain = data["content"]["assaultdata"]["remainbuynums"].AsInt;

		//标题描述信息
		Viewer.FreeChalengeTimes.text = freeTimesRemain + "/" + (freeTimesHas + freeTimesRemain);
		Viewer.BuyChalengeTimes.text = buyTimesRemain + "/" + (buyTimesHas + buyTimesRemain);
		Viewer.Score.text = (string)data["content"]["assaultinfor"]["score"];
		Viewer.Ranking.text = (string)data["content"]["assaultinfor"]["rank"];
		// Endurance comes from the cached user info, not from this reply.
		Viewer.Endurance.text = (string)_root.UserInfo["endurance"] + "/" + (string)_root.UserInfo["maxendurance"];

        _coolTime = data["content"]["assaultinfor"]["remaintime"].AsInt;
        Viewer.UserInfo[0].text = (string)data["content"]["purse"]["strength"];
        Viewer.UserInfo[1].text = (string)data["content"]["purse"]["copper"];
        Viewer.UserInfo[2].text = (string)data["content"]["purse"]["gold"];

        SimpleJSON.JSONArray playerJson = data["content"]["assaultinfor"]["challengelist"] as SimpleJSON.JSONArray;
        playerInfoList = playerJson;
        // revenges is read twice: as a string only to test whether the field exists, and as an
        // array for the rows. The revenge list is built only when the string form is not null.
        string key = (string)data["content"]["assaultinfor"]["revenges"];
        SimpleJSON.JSONArray enemyJson = data["content"]["assaultinfor"]["revenges"] as SimpleJSON.JSONArray;

        setPlayerInfo(playerJson);
        if (key != null) {
            setRevengeItem(enemyJson);
        }

        setCoolTime();
    }

    void Php_39_4(EventData e) {
        SimpleJSON.JSONNode data = e.Data as SimpleJSON.JSONNode;
        SimpleJSON.JSONArray jsonArray = data["content"] as SimpleJSON.JSONArray;

        setRewardItem(jsonArray);
    }

    void Php_39_2(EventData e) {
        SimpleJSON.JSONNode data = e.Data as SimpleJSON.JSONNode;

        // A 39-2 reply, sent by the refresh button, replaces only the opponent list and the
        // countdown; counts, score and revenges keep the values set by 39-1.
        SimpleJSON.JSONArray playerJson = data["content"]["assaultinfor"]["challengelist"] as SimpleJSON.JSONArray;
        playerInfoList = playerJson;

        _coolTime = data["content"]["assaultinfor"]["remaintime"].AsInt;

        setPlayerInfo(playerJson);

        setCoolTime();
    }

    void setCoolTime() {
        // Cancelling first keeps a second reply from stacking another repeating timer on top of
        // one that is running.
        CancelInvoke();
        if (_coolTime <= 0) {
            Viewer.CoolTime.gameObject.SetActive(false);
        }
        else {
            Viewer.CoolTime.gameObject.SetActive(true);
            // Runs CountTimer at once and then every second.
            InvokeRepeating("CountTimer", 0, 1);
        }
    }

    void CountTimer() {
        // The label shows the value before it is lowered. With 2 seconds left, the ticks show 2
        // and then 1, and the third tick hides the label and stops the timer.
        if (_coolTime <= 0) {
            Viewer.CoolTime.gameObject.SetActive(false);
            CancelInvoke();
        }
        else {
            Viewer.CoolTime.text = "下次刷新：" + StringUtil.getFormatTime(_coolTime);
            _coolTime--;
        }
    }

    void setRewardItem(SimpleJSON.JSONArray jsonArray) {
        // Each entry gets a fresh row under the reward grid and its own C_ContestRewardItem
        // controller, which is registered with the MVC manager and remembered in rewardList.
        for (int i = 0; i < jsonArray.Count; i++) {

            SimpleJSON.JSONNode rewardInfoJson = jsonArray[i];
            Transform rewardItem = (Transform)GameObject.Instantiate(Viewer.RewardItem);
            rewardItem.parent = Viewer.RewardGrid.transform;
            rewardItem.localPosition = Vector3.zero;
            rewardItem.localScale = Vector3.one;

            C_ContestRewardItem contestRewardItem = new C_ContestRewardItem();
            _root.MVCManagerInc.add_control("C_ContestRewardItem", contestRewardItem);

            contestRewardItem.Build(rewardItem.gameObject, transform);

            contestRewardItem.Modeler.setInfo(rewardInfoJson);

            rewardList.Add(contestRewardItem);
        }

        // The scroll view and grid are reset only after every row exists, so the layout includes
        // all of them.
        Viewer.RewardScrollView.ResetPosition();
        Viewer.RewardGrid.Reposition();
    }

    void destroyRewardList() {
        if (rewardList != null) {
            for (int i = 0; i < rewardList.Count; i++) {
                C_ContestRewardItem contestRewardItem = rewardList[i] as C_ContestRewardItem;
                contestRewardItem.Destroy();
            }

            // Clearing after each controller is destroyed lets the next opening of the panel start
            // with an empty list.
            rewardList.Clear();
        }
        else {
            return;
        }
    }

    void refreshBtnState() {
        switch (switchBtnState) {
            case 1:
                Viewer.EnemyPanel.SetActive(false);
                Viewer.SwitchBtn[0].GetComponent<UISprite>().spriteName = "bt_006";
                Viewer.SwitchBtn[1].GetComponent<UISprite>().spriteName = "bt_007";
                break;
            case 2:
                Viewer.EnemyPanel.SetActive(true);
                Viewer.SwitchBtn[0].GetComponent<UISprite>().spriteName = "bt_007";
                Viewer.SwitchBtn[1].GetComponent<UISprite>().spriteName = "bt_006";
                break;
        }
    }

    /// <summary>
    /// Entries index the view's slot arrays directly, so the list must be no longer than the
    /// NickName, PlayerIcon and ScoreLevel arrays.
    /// </summary>
    void setPlayerInfo(SimpleJSON.JSONArray jsonArray) {
        for (int i = 0; i < jsonArray.Count; i++) {
            SimpleJSON.JSONNode rewardInfoJson = jsonArray[i];

            Viewer.NickName[i].text = (string)rewardInfoJson["userinfo"]["nickname"] + "  Lv." + (string)rewardInfoJson["userinfo"]["level"];

            string gender = (string)rewardInfoJson["userinfo"]["gender"];
            string stars = (string)rewardInfoJson["userinfo"]["stars"];
            string difficulty = (string)rewardInfoJson["difficulty"];
            string isNpc = (string)rewardInfoJson["isnpc"];

            // Any gender value other than 0 gets the second head texture.
            if (gender == "0") {
                Viewer.PlayerIcon[i].mainTexture = SceneConfig.instance().LoadTexture("FightHead/zhan_175");
                Viewer.PlayerIcon[i].MakePixelPerfect();
            }
            else {
                Viewer.PlayerIcon[i].mainTexture = SceneConfig.instance().LoadTexture("FightHead/zhan_025");
                Viewer.PlayerIcon[i].MakePixelPerfect();
            }

            // abyss leaves the label colour as it was, and an unknown difficulty leaves the label
            // untouched.
            switch (difficulty) {
                case "abyss":
                    Viewer.ScoreLevel[i].text = "可获得\n极高积分";
                    break;
                case "high":
                    Viewer.ScoreLevel[i].text = "可获得\n较高积分";
                    Viewer.ScoreLevel[i].color = Color.yellow;
                    break;
                case "normal":
                    Viewer.ScoreLevel[i].text = "可获得\n一般积分";
                    Viewer.ScoreLevel[i].color = Color.yellow;
                    break;
            }
        }
    }

    void setRevengeItem(SimpleJSON.JSONArray jsonArray) {
        // Rows are only added here; earlier rows under EnemyGrid are not removed first.
        for (int i = 0; i < jsonArray.Count; i++) {
            SimpleJSON.JSONNode temRevengeInfo = jsonArray[i];

            Transform revengeItemGO = (Transform)GameObject.Instantiate(Viewer.EnemyItem);
            revengeItemGO.parent = Viewer.EnemyGrid.transform;
            revengeItemGO.localPosition = Vector3.zero;
            revengeItemGO.localScale = Vector3.one;

            C_ContestEnemyItem revengeItemUI = new C_ContestEnemyItem();
            _root.MVCManagerInc.add_control("C_ContestEnemyItem", revengeItemUI);
            revengeItemUI.Build(revengeItemGO.gameObject, transform);

            revengeItemUI.Modeler.setInfo(temRevengeInfo);
        }
    }

    void return_on_click() {
        // Returning loads the control described by the Activity entry of the MVC configuration.
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
    }

    void contest_on_click() {
        switchBtnState = 1;
        refreshBtnState();
    }

    void enemy_on_click() {
        switchBtnState = 2;
        refreshBtnState();
    }

    void open_reward_on_click() {
        
        // The panel appears at once, and its rows arrive later with the 39-4 reply.
        Viewer.RewardPanel.SetActive(true);
        SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
        data["code"] = "39-4";
        data["data"] = "";
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    void close_reward_on_click() {
        Viewer.RewardPanel.SetActive(false);
        // Rows are destroyed on close, so reopening the panel, which requests 39-4 again, does not
        // add a second copy.
        destroyRewardList();
    }

    void open_ranking_on_click() {
        C_RankingWindow rankingWindow = new C_RankingWindow();
        _root.MVCManagerInc.add_control("C_RankingWindow", rankingWindow);

        rankingWindow.Modeler.setView(true);
        rankingWindow.Modeler.setRankingType(5);
    }

    void refresh_on_click() {
        SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
        data["code"] = "39-2";
        data["data"][""] = "";
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    void fighting_on_click(EventData e) {
        string name = e.Name;
        // An unrecognised tag leaves playerIndex as it was.
        switch (name) {
            case "Plyer0":
                playerIndex = 0;
                break;
            case "Plyer1":
                playerIndex = 1;
                break;
            case "Plyer2":
                playerIndex = 2;
                break;
        }

        // The purchase prompt appears only when free attempts are spent but paid ones remain. In
        // every other case, including both counts at zero, the request is sent directly.
        if (freeTimesRemain == 0 && buyTimesRemain != 0) {
            showTipPanel();
            
        }
        else {
            sendChallengeRequest();
        }
    }

    void sendChallengeRequest() {
        SimpleJSON.JSONNode playerData = playerInfoList[playerIndex];

        SimpleJSON.JSONNode nodevalue = new SimpleJSON.JSONClass();
        nodevalue["code"] = "39-5";
        nodevalue["round"].AsInt = 1;
        // Type 1 marks a challenge from the opponent list; M_ContestEnemyItem sends the same code
        // with type 2.
        nodevalue["type"] = "1";
        nodevalue["user_id"] = playerData["user_id"];
        nodevalue["power"] = playerData["userinfo"]["strength"];
        nodevalue["nickname"] = playerData["userinfo"]["nickname"];
        // The battle data request goes through C_BattleProxy, and checkNextNode is posted to the
        // event center afterwards.
        _root.MVCManagerInc.send("C_BattleProxy", "get_data", nodevalue);
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }
   

    void showTipPanel() {
        Transform temTransform = (Transform)GameObject.Instantiate(Viewer.TipPanel);
        temTransform.parent = SceneConfig.instance().NGUIRoot;
        temTransform.localPosition = Vector3.zero;
        temTransform.localScale = Vector3.one;

        tipPanel = temTransform.GetComponent<TipPanel>();

        // The price grows with buyTimesHas: a value of 0 shows 10 and a value of 2 shows 30.
        string text = "你需要花费" + (buyTimesHas + 1) * 10 + "[00ff00]钻石购买挑战次数";
        tipPanel.init("提示", text);
        // Confirming runs tipConfirm, which sends 39-6; Php_39_6 then sends the challenge for the
        // slot still held in playerIndex.
        tipPanel.confirm = new TipPanel.ConfirmCallBack(tipConfirm);
    }

    void tipConfirm() {
        SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
        data["code"] = "39-6";
        data["data"] = "";
        _root.NetProxyInc.send_to_socket_php(data, true);
    }

    void Php_39_6(EventData e) {
        // The reply's content is not read; its arrival alone triggers the challenge.
        sendChallengeRequest();
    }
}
