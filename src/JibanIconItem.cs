/*
 * Controls one jiban hero slot. initIcon shows a hero's icon and name. For an empty slot it shows
 * either JiesuoObj or AddObj, depending on flag. Clicking add on an empty slot asks the C_Squad
 * model to add a hero at heroIndex. Clicking a filled slot opens C_HeroInfo with mark tag 5.
 */
using UnityEngine;
using SimpleJSON;


public class JibanIconItem : MonoBehaviour {
    MainCore _root;
    public GameObject JiesuoObj;
    public GameObject AddObj;
    public UISprite HeroIcon;
    public MVCEventTrigger AddBtn;
    public MVCEventTrigger IconBtn;
    public UILabel HeroName;
    public int heroIndex;
    Hero heroinfo;
    public void Build(MainCore root, int index)
    {
        _root = root;
        heroIndex = index;
        AddBtn.onClick.Add(new EventDelegate(this, "on_add_click", new EventData(this, null)));
        IconBtn.onClick.Add(new EventDelegate(this, "on_heroinfo_click", new EventData(this, null)));
    }
    void on_add_click()
    {
        // The click is ignored unless initIcon left AddObj visible, which happens only for an
        // empty slot with flag false.
        if (AddObj.activeSelf)
        {
            (_root.MVCManagerInc.get_model("C_Squad") as M_Squad).jibanAdd(heroIndex);
        }
    }
    void on_heroinfo_click()
    {
        if (!JiesuoObj.activeSelf && heroinfo != null)
        {
            C_HeroInfo C_hi = new C_HeroInfo();
            _root.MVCManagerInc.add_control("C_HeroInfo", C_hi);
            // Mark tag 5 makes M_HeroInfo hide its usual action buttons and offer ReplaceHuoban
            // and Putdown instead.
            C_hi.Modeler.SetInfo(heroinfo, 5);
        }
    }
    public void initIcon(bool flag,Hero _heroinfo)
    {
        if (_heroinfo != null)
        {
            heroinfo = _heroinfo;
            HeroIcon.spriteName = heroinfo.getHeroIcon();
            HeroName.text = string.Format("{0}{1}", _root.getTextColorByStars(heroinfo.getColor()), heroinfo.getName());
            AddObj.SetActive(false);
            JiesuoObj.SetActive(false);
        }
        else { 
            heroinfo = null;
            HeroName.text = string.Empty;
            HeroIcon.spriteName = "--";
            if (flag)
            {               
                AddObj.SetActive(false);
                JiesuoObj.SetActive(true);
            }
            else
            {             
                AddObj.SetActive(true);
                JiesuoObj.SetActive(false);
            }
        }
    }
}
