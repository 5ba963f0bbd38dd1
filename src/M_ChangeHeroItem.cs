/*
 * Model for one row of the hero replacement list. SetInfo copies a hero's nation, name, levels,
 * quality, stars and portrait to the view and keeps its back id. Pressing UpBtn sends that id to
 * C_Squad as HeroUp, closes the M_ChangeHero list and sends checkNextNode.
 */
using UnityEngine;

public class M_ChangeHeroItem : ModelBase
{
    public V_ChangeHeroItem Viewer;
    public C_ChangeHeroItem Controler;
    string backId;
    int heroIndex;
    public M_ChangeHeroItem()
	{
	
	}
    public void init()
    {
        Viewer.UpBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, "UpBtn")));
    }
    public void Destroy()
    {}
    public void on_click(EventData e)
    {
        switch (e.Name)
        {
            case "UpBtn":
                _root.MVCManagerInc.send("C_Squad", "HeroUp", backId);
                (_root.MVCManagerInc.get_model("C_ChangeHero") as M_ChangeHero).on_return_click();
                EventCenter.instance().asyn_send(this, "checkNextNode");
                break;
        }
    }
    public void SetInfo(Hero hero)
    {
        int star = hero.getColor();
        Viewer.Nation.spriteName = HeroUtil.getNationSpriteName(hero.getNation(),hero.getStars());
        Viewer.Name.text = _root.getTextColorByStars(star) + hero.getName();
        Viewer.StrengthLv.text = "LV." + hero.getStrengthlevel();
        // A forward level of 0 or less shows nothing; a level of 3 shows "+3".
        Viewer.ForwardLv.text = hero.getForwardlevel() > 0 ? "+" + hero.getForwardlevel() : string.Empty;
        Viewer.Quality.text = hero.getQuality()+string.Empty;
        int num = hero.getStars();
        // Only the first getStars() star objects are switched on; the rest keep whatever state
        // they had.
        for (int j = 0; j < num; j++)
        {
            Viewer.Stars[j].active = true;
        }
        Viewer.HeroIconBg.color = HeroUtil.bgColor(star);
        Viewer.HeroIcon.spriteName = hero.getHeadpic();
        backId = hero.getBackId();
    }
}
