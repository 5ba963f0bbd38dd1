/*
 * Model for one hero-fragment row. initData shows a Goods item's name, icon, stars and owned count
 * against the amount needed to combine. It also looks up the hero the item combines into for the
 * nation icon and quality color. The combine button appears only once the count reaches the need
 * and forwards the item's back id to the M_Generals model; the icon opens hero info for the target
 * hero sample.
 */
using UnityEngine;


public class M_GeneralsSoulItem : ModelBase
{
    public V_GeneralsSoulItem Viewer;
    public C_GeneralsSoulItem Controller;
    private Goods goodinfo;

    public M_GeneralsSoulItem()
    {

    }

    public void init()
    {
        AddEventListener();
    }

    public void initData(Goods goods,int cardCount)
    {
        goodinfo = goods;
        BagData propData = _root.BagDataInc;

        Viewer.Name.text = goods.getName();
        //这是个假数据而已啊
        Viewer.Lv.text = "Lv. 1";
        // The owned count is always tagged red and the need carries a second color tag, e.g. 3
        // owned of 10 shows a red 3 followed by /10.
        Viewer.ProgressNum.text = "[FF0000]" +cardCount+"" + "/[6a3906]" + goods.getCombineneeds();
        Viewer.Icon.spriteName = goods.getSmallIcon();
        Viewer.Icon.gameObject.GetComponent<UIButton>().normalSprite = goods.getSmallIcon();
        // Reaching the need exactly, e.g. 10 of 10, already shows the combine button.
        if (cardCount >= goods.getCombineneeds())
        {
            Viewer.UnableSignObj.SetActive(false);
            Viewer.MixupBtnObj.SetActive(true);
        }
        else
        {
            Viewer.UnableSignObj.SetActive(true);
            Viewer.MixupBtnObj.SetActive(false);
        }

        for (int i = 0; i < goods.getStars(); i++)
        {
            Viewer.Stars[i].SetActive(true);
        }

        Hero hero = _root.heroService.LoadSampleById(goods.getCombineHeorId());
        Viewer.Nation.spriteName = HeroUtil.getNationSpriteName(hero.getNation(), hero.getStars());
        Viewer.QuanlityIcon.color = HeroUtil.bgColor(hero.getStars());
    }

    private void AddEventListener()
    {
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "HeroInfo")));
        Viewer.MixupBtn.onClick.Add(new EventDelegate(this, "on_combine_click", new EventData(this)));
    }

    private void on_click(EventData e)
    {
        switch (e.Name)
        {
            case "HeroInfo":
                HeroInfoClick();
                break;
        }
    }

    private void on_combine_click()
    {
        (_root.MVCManagerInc.get_model("C_Generals") as M_Generals).onHeroCombineClick(goodinfo.getBackId());
    }

    private void HeroInfoClick()
    {
        C_HeroInfo con = new C_HeroInfo();
        _root.MVCManagerInc.add_control("C_HeroInfo", con);
        // Mode 3 is passed with a sample hero loaded by the combine target id, not an owned hero.
        con.Modeler.SetInfo(_root.heroService.LoadSampleById(goodinfo.getCombineHeorId()), 3);
    }
}
