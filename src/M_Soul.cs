/*
 * Backs one badge tile. setInfo or setBgAndName fills its label, icon and star-based colouring and
 * sets an InfoType, and on_click branches on that type. Type 0 opens the detail panel for the held
 * goods, and type 1 opens it with the stored catalogue fields. Type 2 toggles the tile in the
 * upgrade screen's selection, pushing its goods experience and its controller to
 * M_UpgradeFightSoul. setSelect and setSelectCancel do the same toggle without checking the
 * current state, for automatic selection.
 */
using UnityEngine;

public class M_Soul : ModelBase
{
    public V_Soul Viewer;
    public C_Soul Controler;
    private Goods thisGoods;
    /// <summary>
    /// Holds 0, 1 or 2 and chooses the on_click branch; any other value makes clicks do nothing.
    /// </summary>
    private int InfoType;
    private string soulName;
    private string soulIntro;
    private string soulSprite;
    private int soulStar;
    private string soulAbility;
    private string sellExp;
    /// <summary>
    /// 0 means not selected and 1 means selected; only the type-2 click path reads it to decide
    /// between adding and removing.
    /// </summary>
    private int clickState = 0;
    private C_Soul thisSoul;
	
	public void init()
    {
		Viewer.PicClick.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,null))); //徽章点击事件
        // Placeholder controller until setInfo replaces it with the one passed in.
        thisSoul = new C_Soul();
	}
	
	public void Destroy()
    {
	}
	
    //传入信息，子装父方法
    public void setInfo(Goods goods,int kind,C_Soul _tempCSoul,int _star=0)
    {
        InfoType = kind;
        thisGoods = goods;
        thisSoul = _tempCSoul;
        soulStar = _star;
        // The stored star count ends as the goods' own star count, which setColor below reads.
        soulStar = goods.getStars();
        Viewer.Level.text = goods.getStrengthlevel().ToString();
        Viewer.name.text = goods.getName();
        Viewer.Pic.spriteName = goods.getSmallIcon();
        setColor();
    }
    //设置徽章信息（用于buff界面）
    public void setBgAndName(string name,string sprite,string intro,int star,string ability,string _sellExp){
        // Catalogue entries come without a Goods object, so the fields below are kept for on_click
        // to hand to setInfoB.
        InfoType = 1;
        Viewer.name.text = name;
        Viewer.Pic.spriteName = sprite;
        soulSprite = sprite;
        soulName = name;
        soulIntro = intro;
        soulStar = star;
        soulAbility = ability;
        sellExp = _sellExp;
        setColor();
    }
    //徽章点击事件响应
    public void on_click(EventData e)
    {
        if(InfoType == 0){ //徽章包类型
            //打开徽章信息界面
            C_SoulInfo temp = new C_SoulInfo();
            _root.MVCManagerInc.add_control("C_SoulInfo",temp);
            // getGoodsInfo must run before setInfoA, which reads the goods it stores.
            GameObject.Find("SoulInfo").GetComponent<M_SoulInfo>().getGoodsInfo(thisGoods);
            GameObject.Find("SoulInfo").GetComponent<M_SoulInfo>().setInfoA();
        }else if(InfoType == 1){ //BUFF类型
            //进入徽章详情界面，而不是徽章升级
            C_SoulInfo temp = new C_SoulInfo();
            _root.MVCManagerInc.add_control("C_SoulInfo",temp);
            
            GameObject.Find("SoulInfo").GetComponent<M_SoulInfo>().setInfoB(soulName,soulIntro,soulStar,soulAbility,sellExp,soulSprite);
        }else if(InfoType == 2){
            // Each click flips the state, and the experience update and the selected-list update
            // move together with the highlight.
            if(clickState == 0){
                Viewer.SelectedBg.active = true;
                clickState = 1;
                provideExpAdd();
                GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().addSelectedSoul(thisSoul);
            }else if(clickState == 1){
                Viewer.SelectedBg.active = false;
                clickState = 0;
                provideExpReduce();
                GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().removeSelectedSoul(thisSoul);
            }
        }
    }

    //自己给自动选择用的点击方法
    public void setSelect(){
        Viewer.SelectedBg.active = true;
        clickState = 1;
        provideExpAdd();
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().addSelectedSoul(thisSoul);
    }
    //自己给自动选择用的点击方法
    public void setSelectCancel(){
        Viewer.SelectedBg.active = false;
        clickState = 0;
        provideExpReduce();
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().removeSelectedSoul(thisSoul);
    }

    /// <summary>
    /// Reads the highlight itself, so the result also reflects setSelect and setSelectCancel.
    /// </summary>
    public bool whetherSelected(){
        if(Viewer.SelectedBg.active){
            return true;
        }
        return false;
    }
    public void provideExpAdd(){
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().setAddedExpInfo(thisGoods);
    }
    public void provideExpReduce(){
        GameObject.Find("UpgradeFightSoul").GetComponent<M_UpgradeFightSoul>().setReducedExpInfo(thisGoods);
    }

    public int getSoulStar()
    {
        return soulStar;
    }
    //徽章颜色变化
    public void setColor()
    {
        // Stars 1 and 2 share the white look; values outside 1-5 leave the colour and background
        // unchanged.
        switch (soulStar)
        {
            case 1:
                Viewer.name.color = Color.white;
                Viewer.SoulBg.spriteName = "zcard_0006_1";
                break;
            case 2:
                Viewer.name.color = Color.white;
                Viewer.SoulBg.spriteName = "zcard_0006_1";
                break;
            case 3:
                Viewer.name.color = Color.green;
                Viewer.SoulBg.spriteName = "zcard_0003_2";
                break;
            case 4:
                Viewer.name.color = Color.cyan;
                Viewer.SoulBg.spriteName = "zcard_0004_3";
                break;
            case 5:
                Viewer.name.color = new Color(1f,0.00f,0.89f,1f);
                Viewer.SoulBg.spriteName = "zcard_0005_4";
                break;
        }
    }
}
