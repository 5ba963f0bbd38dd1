/*
 * Drives one equipment slot widget. initData fills the name, strength level, icon, background and
 * suit effect from a Goods item, or hides the icon when the slot is empty. setMarkTag decides
 * where clicks go. With mark tag 2, icon clicks go to the M_ViewOtherSquad model passed in and add
 * clicks do nothing. Otherwise, both go to the C_Squad model.
 */
using UnityEngine;
public class EquipInfo : MonoBehaviour
{
    public UILabel Name;
    public UISprite Icon;
    public UISprite IconBg;
    public UILabel StrengthLv;
    public GameObject SuitEffect;
    public MVCEventTrigger IconBtn;
    public MVCEventTrigger AddBtn;
    public Goods goodInfo;
    public MainCore root;
    public int category; //装备位置
    private int markTag;
    private int userLv;
    M_ViewOtherSquad viewerModeler;
    void Awake()
    {
        IconBtn.onClick.Add(new EventDelegate(this, "on_Icon_click", new EventData(this, null)));
        AddBtn.onClick.Add(new EventDelegate(this, "on_add_click", new EventData(this, null)));
    }
    void on_add_click(EventData e)
    {
        if (goodInfo == null)
        {
            if (markTag != 2)
            {
                // A category above 4 needs the treasure-strength system open. Every category then
                // also needs the equip-strength system open before the change-equip list is
                // started for this slot.
                if (category > 4 && !SceneConfig.instance().checkSystemOpen(SystemType.TreasureStrength))
                {
                    return;
                }
                else
                {
                    if (SceneConfig.instance().checkSystemOpen(SystemType.EquipStrength))
                    {
                        (root.MVCManagerInc.get_model("C_Squad") as M_Squad).initChangeEquip(category);
                        EventCenter.instance().asyn_send(this, "checkNextNode");
                    }
                }
            }
            else
                return;
          
        }


    }
    public void on_Icon_click(EventData e)
    {
        if (markTag == 2)
        {
            viewerModeler.EquipInfo(goodInfo);
        }
        else
        {
            (root.MVCManagerInc.get_model("C_Squad") as M_Squad).EquipInfo(goodInfo);
        }
    }
    public void initData(Goods good)
    {
        goodInfo = good;
        if (goodInfo != null)
        {
            Name.text = root.getTextColorByStars(goodInfo.getStars()) + goodInfo.getName();
            StrengthLv.text = goodInfo.getStrengthlevel().ToString();
            Icon.gameObject.SetActive(true);
            Icon.spriteName = good.getSmallIcon();
            IconBg.spriteName = HeroUtil.getEquipIconBgSprite(goodInfo.getStars());
            // Any positive suit id shows the suit effect; zero or a negative id hides it.
            if (0 < good.getSuit_id())
            {
                SuitEffect.SetActive(true);
            }
            else
            {
                SuitEffect.SetActive(false);
            }
        }
        else
        {
            // For an empty slot only the icon is hidden; the name, level and background keep the
            // values from the previous item.
            Icon.gameObject.SetActive(false);
        }
    }
    public string getId()
    {
        if (goodInfo != null)
        {
            return goodInfo.getBackId();
        }
        else
        {
            return string.Empty;
        }
        
    }
    public void setMarkTag(int _markTag,int _userLv,M_ViewOtherSquad _modeler)
    {
        viewerModeler = _modeler;
        userLv = _userLv;
        markTag = _markTag;
    }

}
