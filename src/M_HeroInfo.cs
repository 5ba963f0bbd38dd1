/*
 * Model for the hero detail popup. SetInfo loads the hero's text through heroService, sizes the
 * background panels to the text, and picks buttons from markTag and the hero's position. markTag
 * records where the popup was opened from and steers each action. Tag 1 returns to C_Squad, 2 goes
 * with C_Generals, 3 shows only Confirm, 4 is the other-squad view, and 5 offers ReplaceHuoban and
 * Putdown.
 */
using UnityEngine;
public class M_HeroInfo:ModelBase
{
    public V_HeroInfo Viewer;
    public C_HeroInfo Controler;
    string backId;
    int position;
    int markTag;
    Hero heroInfo;
    M_ViewOtherSquad ViewOtherSquad;
    string parentControlName;
    public M_HeroInfo()
	{
	
	}
    public void init()
    {
        // Close and Confirm share one handler, whose effect depends on markTag.
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
        Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
        Viewer.ReplaceBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Replace")));
        Viewer.AwakeBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Awake")));
        Viewer.ForwardBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Forward")));
        Viewer.StrengthBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Strength")));
        Viewer.ChangeSkillBtn.onClick.Add(new EventDelegate(this, "on_changeSkill_click", new EventData(this, null)));
    }
    void on_click(EventData e)
    {
        switch (e.Name)
        {
            case "Replace":
                // With tag 2, Replace opens the squad screen from MVCConfig, but only when the
                // squad system is open. Other tags open C_ChangeHero, hide C_Squad and close this
                // popup.
                if (markTag == 2)
                {
                    if (SceneConfig.instance().checkSystemOpen(SystemType.Squads))
                    {
                        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Squad"]);
                    }
                }
                else
                {
                    _root.MVCManagerInc.add_control("C_ChangeHero", new C_ChangeHero());
                    _root.MVCManagerInc.hide_control("C_Squad");
                    _root.MVCManagerInc.del_control("C_HeroInfo");
                }
                
                break;
            case "Awake":
                SceneConfig.instance().show_systemTips("功能暂未开放");
                break;
            case "Forward":
                // Advancing is refused for heroes under 4 stars unless their position is 0, so a
                // 3-star hero at position 0 still opens the advance screen.
                if (heroInfo.getStars() < 4 && heroInfo.getPosition() != 0)
                {
                    SceneConfig.instance().show_systemTips("4星精灵开启进阶");
                    return;
                }
              
                    C_GeneralsAdvanced C_g_a = new C_GeneralsAdvanced();
                    _root.MVCManagerInc.add_control("C_GeneralsAdvanced", C_g_a);
                    // The advance and strength screens both get the hero reloaded by backId along
                    // with markTag. The screen behind is hidden for tag 1 (C_Squad) or tag 2
                    // (C_Generals).
                    C_g_a.Modeler.initView(_root.heroService.loadDataByBackId(backId), markTag);
                    if (markTag == 1)
                    {
                        _root.MVCManagerInc.hide_control("C_Squad");
                    }
                    else if (markTag == 2)
                    {
                        _root.MVCManagerInc.hide_control("C_Generals");
                    }
                    _root.MVCManagerInc.hide_control("C_PeopleInfo");
                    _root.MVCManagerInc.del_control("C_HeroInfo");
                
               
                break;
            case "Strength":
                C_HeroStrength C_h_s = new C_HeroStrength();
                _root.MVCManagerInc.add_control("C_HeroStrength", C_h_s);
                C_h_s.Modeler.setInfo(_root.heroService.loadDataByBackId(backId), markTag);
                if (markTag == 1)
                {
                    _root.MVCManagerInc.hide_control("C_Squad");
                }
                else if (markTag == 2)
                {
                    _root.MVCManagerInc.hide_control("C_Generals");
                }
                // After the strength screen opens, C_PeopleInfo is added, whereas the Forward
                // branch hides it.
                _root.MVCManagerInc.add_control("C_PeopleInfo", null);
                _root.MVCManagerInc.del_control("C_HeroInfo");
                EventCenter.instance().asyn_send(this, "checkNextNode");
                break;
            // Putdown and ReplaceHuoban only receive clicks once setBtns has wired them for tag 5;
            // both act on the C_Squad model.
            case "Putdown":
                (_root.MVCManagerInc.get_model("C_Squad") as M_Squad).jibanPutdown(backId);
                _root.MVCManagerInc.del_control("C_HeroInfo");
                break;
            case "ReplaceHuoban":
                (_root.MVCManagerInc.get_model("C_Squad") as M_Squad).jibanAdd(heroInfo.getPosition());
                _root.MVCManagerInc.hide_control("C_Squad");
                _root.MVCManagerInc.del_control("C_HeroInfo");
                break;

        }
    }
    void on_changeSkill_click()
    {
        SceneConfig.instance().show_systemTips("功能暂未开放");
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    void on_close_click()
    {
        // Tag 1 re-adds C_Squad and tag 4 re-shows the other-squad view; with any other tag the
        // popup is only removed.
        if (markTag == 1)
        {
            _root.MVCManagerInc.add_control("C_Squad", null);
        }
        else if (markTag == 4)
        {
            ViewOtherSquad.Show();
        }
        _root.MVCManagerInc.del_control("C_HeroInfo");
    }

    public void Destroy()
    {
        cleanControls();
        // ReleaseTexture is skipped while a C_Battle model is present.
        if (_root.MVCManagerInc.get_model("C_Battle") == null)
        {
            SceneConfig.instance().ReleaseTexture();
        }
    }

    private void cleanControls()
    {
    }
    public void SetInfo(Hero hero,int _markTag)
    {
        markTag = _markTag;
        heroInfo = hero;
        SimpleJSON.JSONNode jsondata;
        // Tag 4 builds the info against the other squad's lineup list, so setViewOthers must be
        // called first.
        if (markTag == 4)
        {
            jsondata = _root.heroService.getHeroInfoByBackId(heroInfo, ViewOtherSquad.getLineUpHeroList());
        }
        else
        {
            jsondata = _root.heroService.getHeroInfoByBackId(heroInfo);
        }
        Viewer.RoleIcon.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" + heroInfo.getQuanjiangpic2()); ;
        Viewer.RoleIcon.MakePixelPerfect();
        int star = heroInfo.getColor();
        Viewer.RoleIconBg.color = HeroUtil.bgColor(star);
        // Up to 5 star objects are shown, one per point of color; stars past that count are left
        // as they were.
        for (int i = 0; i < 5; i++)
        {
            if (i < star)
            {
                Viewer.stars[i].active = true;
            }
        }
        Viewer.StarHeroIconObj.SetActive(false);
        Viewer.HeroName.text = _root.getTextColorByStars(star) + (string)jsondata["heroname"];
        Viewer.HeroQuality.text = (string)jsondata["heroquality"];
        Viewer.HeroLv.text = (string)jsondata["herolv"];
        // Shows the hero's strength level over the user's level, for example 30/45.
        Viewer.StrengthLv.text = "等级：" + (string)jsondata["herostrengthlv"] + "/" + (string)_root.UserInfo["level"];
      
        Viewer.Command.text = (string)jsondata["command"];
        Viewer.Force.text = (string)jsondata["force"];
        Viewer.Wisdom.text = (string)jsondata["wisdom"];
        Viewer.Heath.text = (string)jsondata["heath"];
        Viewer.Attack.text = (string)jsondata["attack"];
        Viewer.Physicaldefense.text = (string)jsondata["physicaldefense"];
        Viewer.Magicaldefense.text = (string)jsondata["magicaldefense"];
        Viewer.Talent.text = (string)jsondata["talent"];
        Viewer.Jiban.text = (string)jsondata["jiban"];
        Viewer.HeroIntro.text = (string)jsondata["herointro"];
        // NGUI color tags print the skill name in green and its description in white.
        Viewer.NormalSkilIntro.text ="[00ff00]"+(string)jsondata["normalskillname"]+"  [ffffff]"+ (string)jsondata["normalskillintro"];
        Viewer.AngrySkilIntro.text = "[00ff00]" + (string)jsondata["angryskillname"] + "  [ffffff]" + (string)jsondata["angryskillintro"];

        // Each background grows with its label: skill 105, jiban 30, talent 45 and intro 70 plus
        // the label height. For example, a talent label 60 high gives a talent background 105
        // high.
        int num = Viewer.AngrySkilIntro.height;
        Viewer.SkillBg.height = 105 + num;
        // Empty jiban text hides the whole jiban block through the background's parent.
        if (Viewer.Jiban.text == string.Empty)
        {
            Viewer.JibanBg.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            num = Viewer.Jiban.height;
            Viewer.JibanBg.height = num + 30;
        }
        num = Viewer.Talent.height;
        Viewer.TalentBg.height = num + 45;
        num = Viewer.HeroIntro.height;
        Viewer.IntroBg.height = num+70;
        Viewer.Table.repositionNow = true;


        // position comes from the service data, not the Hero object, and selects the button layout
        // in setBtns.
        position = jsondata["position"].AsInt;
        backId = (string)jsondata["heroid"];
        setBtns(position);
    }
    /// <summary>
    /// 判断加载那些按钮 主英雄 ， 副将
    /// </summary>
    /// <param name="_heroType">0为主英雄 1为副将</param>
    void setBtns(int _heroType)
    {
        // Tags above 2 hide the five action buttons. Tag 3 then shows Confirm, and tag 5 shows and
        // wires ReplaceHuoban and Putdown. For any such tag, the layout below is skipped.
        if (markTag > 2)
        {
            Viewer.ChangeSkillBtn.gameObject.SetActive(false);
            Viewer.ReplaceBtn.gameObject.SetActive(false);
            Viewer.AwakeBtn.gameObject.SetActive(false);
            Viewer.ForwardBtn.gameObject.SetActive(false);
            Viewer.StrengthBtn.gameObject.SetActive(false);
            if (markTag == 3)
            {
                Viewer.ConfirmBtn.gameObject.SetActive(true);
            }
            else if (markTag == 5)
            {
                Viewer.ReplaceHuobanBtn.gameObject.SetActive(true);
                Viewer.PutdownBtn.gameObject.SetActive(true);
                Viewer.ReplaceHuobanBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "ReplaceHuoban")));
                Viewer.PutdownBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "Putdown")));
            }
            return;
        }
        // Buttons are placed by moving their parents, and x 1000 is used for buttons left out of a
        // layout. Position 0 keeps change-skill at x 80 and forward at x -135. Any other position
        // places replace, awake, forward and strength from x -232 to 215.
        if (_heroType == 0)
        {
            Viewer.ChangeSkillBtn.transform.parent.localPosition = new Vector3(80, 43, 0);
            Viewer.ReplaceBtn.transform.parent.localPosition = new Vector3(1000, 43, 0);
            Viewer.AwakeBtn.transform.parent.localPosition = new Vector3(1000, 43, 0);
            Viewer.ForwardBtn.transform.parent.localPosition = new Vector3(-135, 43,0);
            Viewer.StrengthBtn.transform.parent.localPosition = new Vector3(1000, 43,  0);
        }
        else
        {
            Viewer.ChangeSkillBtn.transform.parent.localPosition = new Vector3(1000, 43, 0);
            Viewer.ReplaceBtn.transform.parent.localPosition = new Vector3(-232, 43, 0);
            Viewer.AwakeBtn.transform.parent.localPosition = new Vector3(-66, 43, 0);
            Viewer.ForwardBtn.transform.parent.localPosition = new Vector3(80, 43, 0);
            Viewer.StrengthBtn.transform.parent.localPosition = new Vector3(215, 43, 0);
        }
        
    }

    /// <summary>
    /// Must be called before SetInfo or a close with tag 4.
    /// </summary>
    public void setViewOthers(M_ViewOtherSquad _modeler)
    {
        ViewOtherSquad = _modeler;
    }
}
