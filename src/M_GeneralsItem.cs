/*
 * Model for one row of the hero list. initData shows a Hero's name, level, stars, quality and
 * nation and keeps its back id. The buttons open the hero info, strength or advancement screens,
 * each with a copy loaded by that back id rather than the stored object. Buttons are wired once in
 * init; the icon and level-up buttons share on_click and are told apart by the name in their
 * EventData.
 */
using UnityEngine;


public class M_GeneralsItem : ModelBase
{
    public V_GeneralsItem Viewer;
    public C_GeneralsItem Controller;

    private string herobackId;
    private Hero heroInfo;

    public M_GeneralsItem()
    {

    }

    public void init()
    {
        AddEventListener();
    }

    public void initData(Hero _hero)
    {
        this.heroInfo = _hero;
        herobackId = heroInfo.getBackId();

        Viewer.Name.text = heroInfo.getName();
        // Heroes above two stars get a name color from their color value; others stay white.
        if (heroInfo.getStars() > 2)
        {
            Viewer.Name.color = HeroUtil.bgColor(heroInfo.getColor());
        }
        else
        {
            Viewer.Name.color = Color.white;
        }
        Viewer.Lv.text = "Lv." + heroInfo.getStrengthlevel();
        Viewer.Profession.spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(), heroInfo.getStars());
        Viewer.ForwardLv.text = "+" + heroInfo.getForwardlevel();
        Viewer.Icon.spriteName = heroInfo.getHeroIcon();
        Viewer.Icon.gameObject.GetComponent<UIButton>().normalSprite = heroInfo.getHeroIcon();
        Viewer.QuanlityIcon.color = HeroUtil.bgColor(heroInfo.getColor());
        int stars = heroInfo.getStars();
        // Stars must have at least as many entries as the hero's star count.
        for (int i = 0; i < stars; i++)
        {
            Viewer.Stars[i].SetActive(true);
        }
        Viewer.Quanlity.text = "" + heroInfo.getQuality();

        int position = heroInfo.getPosition();
        // Position 0 swaps the strength button for the fashion button; a negative position also
        // hides the on-stage label.
        if (0 == position)
        {
            Viewer.StrengthBtnObj.SetActive(false);
            Viewer.FashionClothBtnObj.SetActive(true);
        }
        else
        {
            Viewer.StrengthBtnObj.SetActive(true);
            Viewer.FashionClothBtnObj.SetActive(false);
        }

        if (position < 0)
        {
            Viewer.OnStageLabelObj.SetActive(false);
        }
    }

    private void AddEventListener()
    {
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "HeroInfo")));
        Viewer.LvUpBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "LevelUp")));
        Viewer.StrengthBtn.onClick.Add(new EventDelegate(this, "on_strength_click", new EventData(this)));
        Viewer.FashionClothBtn.onClick.Add(new EventDelegate(this, "on_fashionCloth_click", new EventData(this)));
    }

    private void on_click(EventData e)
    {
        switch (e.Name)
        {
            case "HeroInfo":
                HeroInfoClick();
                break;
            case "LevelUp":
                LevelUp();
                break;
        }
    }

    private void on_strength_click()
    {
        // Opens the strength screen in mode 2 for the reloaded hero, then hides the hero info
        // screen.
        C_HeroStrength con = new C_HeroStrength();
        _root.MVCManagerInc.add_control("C_HeroStrength", con);
        con.Modeler.setInfo(_root.heroService.loadDataByBackId(herobackId), 2);

        _root.MVCManagerInc.hide_control("C_PeopleInfo");
    }

    private void on_fashionCloth_click()
    {
        SceneConfig.instance().show_systemTips("功能维护！");
    }

    private void HeroInfoClick()
    {
        C_HeroInfo con = new C_HeroInfo();
        _root.MVCManagerInc.add_control("C_HeroInfo", con);
        con.Modeler.SetInfo(_root.heroService.loadDataByBackId(herobackId), 2);
    }

    private void LevelUp()
    {
        // Heroes under four stars cannot advance unless their position is 0.
        if (heroInfo.getStars() < 4
            && 0 != heroInfo.getPosition())
        {
            SceneConfig.instance().show_systemTips("4星精灵开启进阶");
            return;
        }

        C_GeneralsAdvanced con = new C_GeneralsAdvanced();
        // Opens advancement with return mode 2, so leaving it reopens the hero info and hero list
        // screens hidden here.
        _root.MVCManagerInc.add_control("C_GeneralsAdvanced", con);
        con.Modeler.initView(_root.heroService.loadDataByBackId(herobackId), 2);

        _root.MVCManagerInc.hide_control("C_Generals");
        _root.MVCManagerInc.hide_control("C_PeopleInfo");
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }
}
