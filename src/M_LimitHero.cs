/*
 * Limited-hero event model. It requests the event state with a 38-9 message of type 1 and rebuilds
 * the screen from each Php_38_9 reply: the event period, two one-second countdowns, the
 * leaderboard, rank rewards and a carousel of event heroes read from SQLite. The free and gold
 * buttons send types 2 and 3, and a reply tagged 2 or 3 refreshes the purse and opens a reward
 * window instead of rebuilding the carousel. When a countdown that was running reaches zero while
 * the free status is "false", a type 4 request is sent. Destroy must be called to remove the
 * Php_38_9 listener.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;
using Mono.Data.SqliteClient;

public class M_LimitHero : ModelBase
{
    public C_LimitHero Controler;
    public V_LimitHero Viewer;
    /// <summary>
    /// Seconds left; remainCountTime and freeCountTime each decrement theirs once per tick.
    /// </summary>
    private long remainTime;
    private long freeTime;
    /// <summary>
    /// True while a carousel slide is running; it blocks further previous and next clicks until
    /// destroyHero clears it.
    /// </summary>
    private bool isPlaying = false;
    /// <summary>
    /// middleHero is the visible card at x 0; leftHero and rightHero only hold the card sliding in.
    /// </summary>
    private Transform middleHero;
    private Transform leftHero;
    private Transform rightHero;
    private int heroIndex = 0;
    private string freeState;
    /// <summary>
    /// Records whether each timer was above zero when the last reply arrived. For example, a reply
    /// with remaintime 0 leaves remainRefresh false, so the first tick stops that timer without
    /// sending type 4.
    /// </summary>
    private bool remainRefresh = false;
    private bool freeRefresh = false;
    /// <summary>
    /// Carousel entries parsed from rewarddata, indexed by heroIndex.
    /// </summary>
    private List<HeroInfo1> heroInfosList = new List<HeroInfo1>();
    /// <summary>
    /// Leaderboard rows created by setRankList, kept so the next reply can destroy them.
    /// </summary>
    private List<GameObject> rankList = new List<GameObject>();

    public M_LimitHero()
    {

    }

    public void init()
    {
        // Registers Php_38_9 for replies; Destroy removes it.
        EventCenter.instance().asyn_add(this, "Php_38_9");
        Viewer.OpenInstructionBtn.onClick.Add(new EventDelegate(this, "on_instruction_click", new EventData(this, "open")));
        Viewer.CloseInstructionBtn.onClick.Add(new EventDelegate(this, "on_instruction_click", new EventData(this, "close")));
        Viewer.SureInstructionBtn.onClick.Add(new EventDelegate(this, "on_instruction_click", new EventData(this, "close")));
        Viewer.PreviousBtn.onClick.Add(new EventDelegate(this, "on_previous_click", new EventData(this, null)));
        Viewer.NextBtn.onClick.Add(new EventDelegate(this, "on_next_click", new EventData(this, null)));
        Viewer.PreviewHeroBtn.onClick.Add(new EventDelegate(this, "on_preview_hero_click", new EventData(this, null)));
        Viewer.FreeGetBtn.onClick.Add(new EventDelegate(this, "on_free_get_click", new EventData(this, null)));
        Viewer.GoldGetBtn.onClick.Add(new EventDelegate(this, "on_gold_get_click", new EventData(this, null)));

        sendPhp();
    }


    public void Destroy()
    {
        // Removes the listener added in init and calls SceneConfig's ReleaseTexture.
        EventCenter.instance().remove(this, "Php_38_9");
        SceneConfig.instance().ReleaseTexture();
    }

    private void sendPhp()
    {
        // Type 1 is the state request sent from init.
        JSONNode php_data = new JSONClass();
        php_data["code"] = "38-9";
        php_data["data"]["type"] = "1";
        _root.NetProxyInc.send_to_socket_php(php_data);
    }

    private void Php_38_9(EventData e)
    {
        Debug.Log("---------Php_38_9-----------" + e.Data);
        JSONNode Php_data = e.Data as JSONNode;

        JSONNode content = Php_data["content"];
        string tag = content["tag"];
        long starttime = long.Parse(content["starttime"]);
        long endtime = long.Parse(content["endtime"]);
        remainTime = Int32.Parse(content["remaintime"]);
        freeTime = Int32.Parse(content["freeremaintime"]);
        freeState = content["freestatus"];
        remainRefresh = remainTime > 0;
        freeRefresh = freeTime > 0;
        setActivityTime(starttime, endtime);
        
        // Cancelling first keeps repeated replies from stacking timers; with zero delay, each
        // timer ticks immediately and then every second.
        CancelInvoke("remainCountTime");
        CancelInvoke("freeCountTime");
        InvokeRepeating("remainCountTime", 0f, 1f);
        InvokeRepeating("freeCountTime", 0f, 1f);

        String myrank = content["ranklist"]["my"]["rank"];
        Viewer.MyInfos[0].text = myrank;
        String myscore = content["ranklist"]["my"]["score"];
        Viewer.MyInfos[1].text = myscore;
        // The third field shows gold from the root's UserInfo, not from the reply.
        String mygold = _root.UserInfo["gold"];
        Viewer.MyInfos[2].text = mygold;

        JSONArray tops = content["ranklist"]["top"] as JSONArray;
        setRankList(tops);

        JSONArray rankrewardlists = content["rankrewardlist"] as JSONArray;
        setReward(rankrewardlists);

        String getfivestart = content["getfivestart"];
        Viewer.GetFiveStarts.text = getfivestart;

        String rewarddata = content["rewarddata"];
        // rewarddata is a comma list of type|id pairs. It rebuilds heroInfosList before the tag
        // check, so the list refreshes even on the early return.
        addTexturNames(rewarddata);

        // Reward replies stop here, so the current carousel card stays and heroIndex is not reset.
        if (tag == "2" || tag == "3")
        {
            JSONNode purse = content["purse"];
            _root.RefreshPurse(purse);

            JSONNode rewards = content["rewards"];
            RewardData data = new RewardData();
            data.init(_root, rewards);

            Transform parM = Instantiate(Viewer.rewardMC) as Transform;
            parM.parent = Viewer.transform;
            parM.localPosition = Vector3.zero;
            parM.localScale = Vector3.one;

            // The window is registered with the MVC manager and built on the copied rewardMC,
            // parented under this view.
            C_RewardWindow intance = new C_RewardWindow();
            _root.MVCManagerInc.add_control("C_RewardWindow",intance);
            intance.Build(parM.gameObject,this.transform);
            intance.Modeler.setInfo(data);
            return;
        }

        // A normal reply replaces the centre card and restarts the carousel at the first hero.
        if (middleHero != null)
        {
            GameObject.Destroy(middleHero.gameObject);
        }
        middleHero = instantiateHero(1);
        heroIndex = 0;
        initHeroInfo(heroIndex, middleHero);
    }

    private void setActivityTime(long startTime, long endTime)
    {
        // Times are seconds since the Unix epoch, added to 1970-01-01 with no time-zone
        // conversion; for example, 86400 gives 1970-1-2.
        DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)startTime);
        DateTime endDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)endTime);

        // Date parts are joined without padding, so March shows as 3, and a line break separates
        // the two dates.
        string timeInfo = startDate.Date.Year + "-" + startDate.Date.Month + "-" + startDate.Date.Day + "  " + startDate.Date.Hour + ":" + startDate.Date.Minute + "至\n"
                         + endDate.Date.Year + "-" + endDate.Date.Month + "-" + endDate.Date.Day + "  " + endDate.Date.Hour + ":" + endDate.Date.Minute;
        Viewer.StartTime.text = timeInfo;
    }

    /// <summary>
    /// Runs once a second. At zero it stops and, if it counted down to zero with the free claim
    /// still unused, sends a type 4 refresh.
    /// </summary>
    private void remainCountTime()
    {
        // The time is shown before it is decremented, so a start of 3 shows 3, 2, 1 and then the
        // zero text on the fourth tick.
        if (remainTime <= 0)
        {
            Viewer.RemainTime.text = "0天0小时0分0秒";
            CancelInvoke("remainCountTime");
            if (freeState == "false" && remainRefresh)
            {
                JSONNode php_data = new JSONClass();
                php_data["code"] = "38-9";
                php_data["data"]["type"] = "4";
                _root.NetProxyInc.send_to_socket_php(php_data);
            }
        }
        else
        {
            // The remaining seconds are laid out as a date after the epoch, where DayOfYear - 1
            // gives whole days; for example, 90061 gives 1970-01-02 01:01:01, shown as 1 day, 1
            // hour, 1 minute and 1 second.
            DateTime utcTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)remainTime);
            Viewer.RemainTime.text = (utcTime.DayOfYear - 1) + "天" + utcTime.Hour + "小时" + utcTime.Minute + "分" + utcTime.Second + "秒";
            remainTime--;
        }
    }

    private void freeCountTime()
    {
        // Same cycle as remainCountTime, except the label is cleared at zero and the time is
        // formatted by StringUtil.getFormatTime.
        if (freeTime <= 0)
        {
            Viewer.FreeTime.text = string.Empty;
            CancelInvoke("freeCountTime");
            if (freeState == "false" && freeRefresh)
            {
                JSONNode php_data = new JSONClass();
                php_data["code"] = "38-9";
                php_data["data"]["type"] = "4";
                _root.NetProxyInc.send_to_socket_php(php_data);
            }
        }
        else
        {
            Viewer.FreeTime.text = StringUtil.getFormatTime(Convert.ToInt32(freeTime));
            freeTime--;
        }
    }

    private void setRankList(JSONArray jsonArr)
    {
        // Old rows are destroyed first, so each reply replaces the board rather than adding to it.
        destroyRankList();
        for (int i = 0; i < jsonArr.Count; i++)
        {
            Transform _intem = Instantiate(Viewer.RankItem) as Transform;
            _intem.parent = Viewer.RankGrid.transform;
            _intem.localPosition = Vector3.zero;
            _intem.localScale = Vector3.one;
            rankList.Add(_intem.gameObject);
            JSONNode item = jsonArr[i];
            string name = item["userinfo"]["nickname"];
            string score = item["score"];

            LimitHeroItem limitHeroItem = _intem.GetComponent<LimitHeroItem>();
            limitHeroItem.setInfo(i, name, score);
        }
        // After all rows are added, the grid lays them out again and the scroll view is reset.
        Viewer.RankGrid.Reposition();
        Viewer.RankScrollView.ResetPosition();
    }

    private void destroyRankList()
    {
        for (int i = 0; i < rankList.Count; i++)
        {
            GameObject.Destroy(rankList[i]);
        }
        rankList.Clear();
    }

    private void setReward(JSONArray jsonArr)
    {
        // Tier i fills Rank[i] and RankRewards[i], so the view needs at least as many labels as
        // there are tiers.
        for (int i = 0; i < jsonArr.Count; i++)
        {
            JSONNode item = jsonArr[i];
            string rewards = item["rewards"];
            string rankBlock = item["rankblock"];
            Viewer.Rank[i].text = "第" + rankBlock;
            // Each entry is type|id, and the names are joined with 、; for example, "4|101,2|7"
            // lists hero 101's name, then item 7's name.
            string[] rewardsArr = rewards.Split(',');
            string texts = string.Empty;


            for (int j = 0; j < rewardsArr.Length; j++)
            {
                texts += getNameFromDB(rewardsArr[j]);
                if (j < rewardsArr.Length - 1)
                {
                    texts += "、";
                }
            }
            Viewer.RankRewards[i].text = texts;
        }
    }


    private void on_instruction_click(EventData e)
    {
        // The name given to EventData in init selects the action; other names are ignored.
        switch (e.Name)
        {
            case "open":
                Viewer.InstructionPanel.SetActive(true);
                break;
            case "close":
                Viewer.InstructionPanel.SetActive(false);
                break;
        }
    }

    private void on_previous_click()
    {
        if (!isPlaying)
        {
            isPlaying = true;
            // The index wraps from the first hero to the last.
            if (heroIndex == 0)
            {
                heroIndex = heroInfosList.Count - 1;
            }
            else
            {
                heroIndex--;
            }
            // The new card enters from the right (x 500) while the centre card slides to -500,
            // both over 0.2 s.
            rightHero = instantiateHero(2);
            initHeroInfo(heroIndex, rightHero);

            TweenPosition.Begin(middleHero.gameObject, 0.2f, new Vector3(-500, 0, 0));
            TweenPosition.Begin(rightHero.gameObject, 0.2f, new Vector3(0, 0, 0));

            StartCoroutine(destroyHero(middleHero.gameObject));
            // Reassigned at once, while the coroutine destroys the old object after the tween.
            middleHero = rightHero;
        }
    }

    private void on_next_click()
    {
        if (!isPlaying)
        {
            isPlaying = true;
            // Wraps from the last hero to the first; the new card enters from the left (x -500)
            // and the centre card slides right.
            if (heroIndex == heroInfosList.Count - 1)
            {
                heroIndex = 0;
            }
            else
            {
                heroIndex++;
            }
            leftHero = instantiateHero(0);
            initHeroInfo(heroIndex, leftHero);

            TweenPosition.Begin(middleHero.gameObject, 0.2f, new Vector3(500, 0, 0));
            TweenPosition.Begin(leftHero.gameObject, 0.2f, new Vector3(0, 0, 0));


            StartCoroutine(destroyHero(middleHero.gameObject));
            middleHero = leftHero;
        }
    }

    private void on_preview_hero_click()
    {
        C_HeroInfo _ci = new C_HeroInfo();
        _root.MVCManagerInc.add_control("C_HeroInfo", _ci);
        // Loads the sample hero for the carousel's current entry by its database id.
        Hero _dta = _root.heroService.LoadSampleById(heroInfosList[heroIndex].id);
        _ci.Modeler.SetInfo(_dta, 3);
    }

    private void on_free_get_click()
    {
        // Sends type 2; Php_38_9 handles the reply.
        JSONNode php_data = new JSONClass();
        php_data["code"] = "38-9";
        php_data["data"]["type"] = "2";
        _root.NetProxyInc.send_to_socket_php(php_data);
    }

    private void on_gold_get_click()
    {
        JSONNode php_data = new JSONClass();
        php_data["code"] = "38-9";
        php_data["data"]["type"] = "3";
        _root.NetProxyInc.send_to_socket_php(php_data);
    }

    private IEnumerator destroyHero(GameObject go)
    {
        // Waits out the 0.2 s slide before destroying the old card and reopening the carousel to
        // clicks.
        yield return new WaitForSeconds(0.2f);
        GameObject.Destroy(go);
        isPlaying = false;
    }

    private static string toSqlId(string value)
    {
        // Only integer text reaches the SQL string, and anything else becomes NULL, which matches
        // no id; for example, "12" stays 12 and "x" gives NULL.
        int parsed;
        return int.TryParse(value, out parsed) ? parsed.ToString() : "NULL";
    }

    private string getNameFromDB(string str)
    {
        // The part before | picks the table: 4 means sg_hero and anything else sg_item. An entry
        // without | throws at index 1.
        string id = str.Split('|')[0];
        string pid = str.Split('|')[1];
        string rawSql;
        if (id == "4")
        {
            rawSql = "SELECT * FROM sg_hero where id=" + toSqlId(pid);
        }
        else
        {
            rawSql = "SELECT * FROM sg_item  where id=" + toSqlId(pid);
        }

        string name = string.Empty;
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, rawSql);
        // Keeps the last row's name; no match returns an empty string.
        while (qr.Step())
        {
            name = qr.GetString("name");
        }
        return name;
    }

    private void addTexturNames(string str)
    {
        // Cleared first, so each reply rebuilds the carousel list from scratch.
        heroInfosList.Clear();
        string[] idsS = str.Split(',');
        for (int i = 0; i < idsS.Length; i++)
        {
            getTextureName(idsS[i]);
        }
    }

    private void getTextureName(string str)
    {
        // Only the part after | is used, and every entry is looked up in sg_hero.
        string id = str.Split('|')[0];
        string pid = str.Split('|')[1];

        string rawSql;
        HeroInfo1 heroInfo = new HeroInfo1();
        rawSql = "SELECT * FROM sg_hero where id=" + toSqlId(pid);
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, rawSql);
        while (qr.Step())
        {
            heroInfo.id = qr.GetInteger("id")+string.Empty;
            heroInfo.name = qr.GetString("name");
            heroInfo.textureName = qr.GetString("quanjiangpic");
            heroInfo.stars = qr.GetString("stars");
        }

        // The entry is added even when no row matched, leaving its fields null.
        heroInfosList.Add(heroInfo);
    }

    private Transform instantiateHero(int index)
    {
        Transform _heroTexture = Instantiate(Viewer.HeroTexture) as Transform;
        _heroTexture.parent = Viewer.Hero;
        // Slots 0, 1 and 2 give x -500, 0 and 500: left, centre and right.
        _heroTexture.localPosition = new Vector3(-500 + 500 * index, 0, 0);
        _heroTexture.localScale = Vector3.one;
        return _heroTexture;
    }

    private void initHeroInfo(int index, Transform hero)
    {
        hero.GetComponent<UITexture>().mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" + heroInfosList[index].textureName);
        hero.GetComponent<UITexture>().MakePixelPerfect();

        // The labels always follow heroIndex, not index; every caller passes heroIndex.
        setMidlleHeroInfo();
    }

    private void setMidlleHeroInfo()
    {
        Viewer.heroName.text = heroInfosList[heroIndex].name;
        showStars(Int32.Parse(heroInfosList[heroIndex].stars));
    }

    private void showStars(int stars)
    {
        // Shows the first stars sprites and hides the rest up to five; for example, 3 shows
        // sprites 0 to 2 and hides 3 and 4.
        for (int i = 0; i < stars; i++)
        {
            Viewer.heroStarts[i].gameObject.SetActive(true);
        }
        for (int i = stars; i < 5; i++)
        {
            Viewer.heroStarts[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Raw strings from sg_hero; stars is parsed to int only when shown.
    /// </summary>
    private struct HeroInfo1
    {
        public string id;
        public string name;
        public string textureName;
        public string stars;
    }
}
