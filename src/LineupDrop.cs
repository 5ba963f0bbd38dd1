/*
 * A draggable lineup card that shows one hero's name, level and icons. On drop it either moves
 * onto a drop target or swaps slots with another card. While dragged it sits under a shared panel,
 * and it returns to its old slot if released elsewhere.
 */
using UnityEngine;

class LineupDrop : UIDragDropItem
{
    private Transform parentPanel;
    private Transform lastParent;
    public UILabel Name;
    public UILabel StrengthLv;
    public UITexture RoleIcon;
    public UITexture RoleIconBg;
    private MainCore _root;

    /// <summary>
    /// Must be called before initData, which reads _root for the name colour.
    /// </summary>
    public void SetParentPanel(Transform _mP, MainCore root)
    {
        parentPanel = _mP;
        _root = root;
    }

    /// <summary>
    /// Initialize with the specified attributes.
    /// </summary>
    public void initData(Hero hero)
    {
        // A missing hero shows a tip and leaves the labels and icons unchanged.
        if (hero == null)
        {
            SceneConfig.instance().show_systemTips("错误Id:该上阵精灵未找到或已丢失，请检查程序");
            return;
        }
        SceneConfig _sc = SceneConfig.instance();

        Name.text =_root.getTextColorByStars(hero.getStars()) + hero.getName()+ "[00ff00] +" + hero.getForwardlevel();
        StrengthLv.text = "Lv."+hero.getStrengthlevel();
        RoleIcon.mainTexture = _sc.LoadTexture("DialogHead/" + hero.getQuanjiangpic2());
        RoleIcon.MakePixelPerfect();
        RoleIconBg.mainTexture = _sc.LoadTexture("CardBackGround/" + HeroUtil.getRoleIconBgTexture(hero.getColor()));
        RoleIconBg.MakePixelPerfect();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        // Defaults to the slot held before the drag, so a release over nothing sends the card
        // home.
        mParent = lastParent;

        if (surface != null)
        {
            UIDragObject obj = surface.GetComponent<UIDragObject>();
            LineupDrop item = surface.GetComponent<LineupDrop>();

            if (obj != null)
            {
                mParent = surface.transform;
                mTrans.parent = surface.transform;
            }
            else if (item != null)
            {
                // Swap: this card takes the target's slot, and the target moves into this card's
                // old slot, centred.
                mTrans.parent = surface.transform.parent;
                item.mTrans.parent = mParent;
                item.mParent = mParent;
                surface.transform.localPosition = Vector3.zero;
                mParent = mTrans.parent;
            }
        }
        base.OnDragDropRelease(surface);
        // Centres the card in whichever parent it ended up in.
        transform.localPosition = Vector3.zero;
    }

    protected override void OnDragDropStart()
    {
        // Remembers the slot so a release can return to it or swap into it.
        lastParent = transform.parent;
        transform.parent = parentPanel;
        base.OnDragDropStart();
    }
}
