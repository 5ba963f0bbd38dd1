/*
 * Builds the badge replacement list. init raises the menu and notice panels above the list, then
 * fills a grid with one equip row per non-experience badge, highest stars first. The return button
 * removes the list and restores the panel depths.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_SoulList : ModelBase
{
    public V_SoulList Viewer;
    public C_SoulList Controler;
	
    public void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this,"on_ReturnBtn_click",new EventData(this,null)));
        setTopAndBottomShow();
    }
    public void Destroy()
    {
    }
    //返回按钮
    public void on_ReturnBtn_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_SoulList");
		GameObject.Find("V_GameMenu").GetComponent<UIPanel>().depth = 10;
        GameObject.Find("V_SystemNotice").GetComponent<UIPanel>().depth = 13;
        GameObject.Find("V_SystemNotice/Panel").GetComponent<UIPanel>().depth = 14;
    }
    public void setTopAndBottomShow(){
        // Depths are 25/25/26 while the list is open; on_ReturnBtn_click sets them back to
        // 10/13/14.
        GameObject.Find("V_GameMenu").GetComponent<UIPanel>().depth = 25;
        GameObject.Find("V_SystemNotice").GetComponent<UIPanel>().depth = 25;
        GameObject.Find("V_SystemNotice/Panel").GetComponent<UIPanel>().depth = 26;
        soulListInit();
    }

    public void soulListInit(){
        List<Goods> temp = _root.BagDataInc.getWarSoul();
        int length = temp.Count;
        for(int i=0; i<length;i++){
            Goods tempGoos = temp[i];
            // Experience-type badges are dropped; i and length step back so that the item shifted
            // into slot i is checked too.
            if(tempGoos.getIntro() == "经验型"){
                temp.Remove(tempGoos);
                i--;length--;
            }
        }
        // Exchange sort, descending by stars: [2,5,3] becomes [5,2,3] at i=0, then [5,3,2] at i=1.
        // tempNum is reread in the inner loop because a swap changes temp[i].
        for(int i=0; i<length-1; i++){
            int tempNum = temp[i].getStars();
            for(int j=i+1; j<length; j++){
                tempNum = temp[i].getStars();
                int tempNum2 = temp[j].getStars();
                if(tempNum2 > tempNum){
                    Goods _tempGoodsA = temp[i];
                    temp[i] = temp[j];
                    temp[j] = _tempGoodsA;
                }
            }
        }
		
        //在物品图鉴赋值
        Goods item;
        C_SoulItem _component;

        Transform _tl = Viewer.SoulListGrid.transform;
        for (int i = 0; i < temp.Count; ++ i)
        {
            item = temp[i];
            Transform _t1 = (Instantiate(Viewer.SoulItemT)) as Transform;
            _t1.name = "item" + i;
            _t1.parent = _tl;
            _t1.localPosition = Vector3.zero;
            _t1.localScale = Vector3.one;
            _component = new C_SoulItem();

            _component.Build(_t1.gameObject, transform);
            // Relabels the row as an equip choice before setInfo fills it.
            _component.Modeler.setSoulListItem();
            _component.Modeler.setInfo(item);
        }
        
        // Lays out the new rows once all of them are parented to the grid.
        Viewer.SoulListGrid.Reposition();
    }
}
