/*
 * Model for the change-equipment list. equipInit picks equipment (type below 5) or treasures (type
 * 5 and up) from the bag and orders them. It fills one C_EquipBagItem per entry, reusing existing
 * items before instantiating new ones, and then starts a coroutine that slides the items in.
 * Closing re-adds C_Squad and removes this control.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class M_ChangeEquip:ModelBase
{
    public V_ChangeEquip Viewer;
    public C_ChangeEquip Controler;
    List<C_EquipBagItem> itemList;
    int itemNum;
    public M_ChangeEquip()
	{
	
	}
    public void init()
    {
        // The item list is created only when absent, so items built earlier are kept for reuse.
        if (itemList == null)
        {
            itemList = new List<C_EquipBagItem>();
        }
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_Close_click", new EventData(this, null)));
    }
    public void on_Close_click()
    {
        _root.MVCManagerInc.add_control("C_Squad", null);
        _root.MVCManagerInc.del_control("C_ChangeEquip");
    }
    public void equipInit(int type)
    {
        List<Goods> list;
        if (type < 5)
        {
            Viewer.Title.text = "更换精灵装备";
            list = _root.BagDataInc.getEquipsByCategory(type);
        }
        else
        {
            Viewer.Title.text = "更换精灵宝物";
            // Treasure types are shifted down by 4, so type 5 asks the bag for treasure 1 and type
            // 7 for treasure 3.
            list = _root.BagDataInc.getTreasure(type - 4);
        }
        list = equipListSort(list);
        // itemNum records how many items are in use. If an earlier call built more items, the
        // surplus ones are left untouched and are skipped by the animation.
        int itemlist_size = itemNum = list.Count;
        int list_count = itemList.Count;
        for (int t = 0; t < itemlist_size; t++)
        {
            if (t < list_count)
            {
                C_EquipBagItem Controler = itemList[t];
                Controler.Modeler.SetInfo(list[t], false,2);
            }
            else
            {
                Transform tf = Instantiate(Viewer.EquipItem) as Transform;
                tf.parent = Viewer.Grid.transform;
                tf.gameObject.name = t.ToString();
                tf.localPosition = new Vector3(0, 0, 0);
                tf.localScale = new Vector3(1, 1, 1);
                C_EquipBagItem Controler = new C_EquipBagItem();
               
                Controler.Build(tf.gameObject, this.transform);
                Controler.Modeler.SetInfo(list[t], true,2);
                itemList.Add(Controler);
            }
        }
        Viewer.Grid.repositionNow = true;

        //播放动画
        StartCoroutine(palyAnimation());
    }

    IEnumerator palyAnimation()
    {
        // The animation begins three end-of-frame waits after repositionNow was set, and reads
        // each item's y position at that point.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < itemNum; i++)
        {
            // The first 8 items tween to x 640 over 0.3 s, each starting 0.08 s after the previous
            // one (item 7 starts at 0.56 s). Later items are placed at x 640 immediately.
            if (i < 8)
            {
                TweenPosition tp = TweenPosition.Begin(itemList[i].Viewer.gameObject, .3f, new Vector3(640, itemList[i].Viewer.transform.localPosition.y, 0));
                tp.delay = .08f * i;
                tp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));
            }
            else
            {
                itemList[i].Viewer.transform.localPosition = new Vector3(640, itemList[i].Viewer.transform.localPosition.y, 0);
            }
        }
    }
    /// <summary>
    /// Returns a new list with goods whose hero id is above 0 first, then those with hero id 0.
    /// Each group is ordered by stars and then strength level, both descending. Goods with a
    /// negative hero id are dropped.
    /// </summary>
    public System.Collections.Generic.List<Goods> equipListSort(System.Collections.Generic.List<Goods> goodslist)
    {
        System.Collections.Generic.List<Goods> list = new System.Collections.Generic.List<Goods>();
        
        foreach (Goods gold in goodslist)
        {
            if (gold.getHeroId() > 0)
            {
                list.Add(gold);
            }
        }
        int num_flag = list.Count;
        foreach (Goods gold in goodslist)
        {
           if (gold.getHeroId() == 0)
            {
                list.Add(gold);
            }
        }
        int num = list.Count;
        // Swap-based sort of the hero-id-0 part, from num_flag to the end. For example, 3 stars at
        // level 5 ends before 3 stars at level 2, and any 4-star item comes before both.
        for (int i = num_flag; i < num; i++)
        {
            for (int j = i + 1; j < num; j++)
            {
                bool flag = false;

                if (list[i].getStars() < list[j].getStars())
                {
                    flag = true;
                }
                else if (list[i].getStars() == list[j].getStars() && list[i].getStrengthlevel() < list[j].getStrengthlevel())
                {
                    flag = true;
                }
                if (flag == true)
                {
                    Goods h = list[j];
                    list[j] = list[i];
                    list[i] = h;
                }
            }
        }
        // Same ordering for the front part, which holds the goods with a positive hero id.
        for (int i = 0; i < num_flag; i++)
        {
            for (int j = i+1; j < num_flag; j++)
            {
                bool flag = false;

                if (list[i].getStars() < list[j].getStars())
                {
                    flag = true;
                }
                else if (list[i].getStars() == list[j].getStars() && list[i].getStrengthlevel() < list[j].getStrengthlevel())
                {
                    flag = true;
                }
                if (flag == true)
                {
                    Goods h = list[j];
                    list[j] = list[i];
                    list[i] = h;
                }
            }
        }
        return list;
    }
    public void Destroy()
    {
        cleanControls();
    }
    private void cleanControls()
    {
       
    }
}
