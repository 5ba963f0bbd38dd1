/*
 * Model for the hero replacement list. init takes every unlocked hero, drops those whose id
 * appears in the user's site array and orders the rest. It builds one C_ChangeHeroItem per hero
 * under ItemGroup, then a coroutine slides the items in. on_return_click re-adds C_Squad and
 * removes this control; it is also called by an item once a hero is chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
public class M_ChangeHero:ModelBase
{
    public V_ChangeHero Viewer;
    public C_ChangeHero Controler;
    List<C_ChangeHeroItem> itemList;
    int itemNum;
    public M_ChangeHero()
	{
	
	}
    public void init()
    {
        if (itemList == null)
        {
            itemList = new List<C_ChangeHeroItem>();
        }
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, "ReturnBtn")));
        List<Hero> list=heroListSort(_root.heroService.getAllUnlockedHeros());
        // itemNum limits the later animation to the items built in this call.
        int itemlist_size = itemNum = list.Count;
        for (int t = 0; t < itemlist_size; t++)
        {
            Transform tf = Instantiate(Viewer.ItemObj) as Transform;
            tf.gameObject.name = t.ToString();
            tf.parent = Viewer.ItemGroup;
            tf.localScale = new Vector3(1, 1, 1);
            C_ChangeHeroItem Controler = new C_ChangeHeroItem();
            Controler.Build(tf.gameObject, this.transform);
            Controler.SetInfo(list[t]);
            itemList.Add(Controler);
        }
        Viewer.ItemGroup.GetComponent<UIGrid>().repositionNow = true;

        //播放动画
        StartCoroutine(palyAnimation());
    }

    IEnumerator palyAnimation()
    {
        // After three end-of-frame waits, the first 8 items tween to x 640 with starts 0.08 s
        // apart. The remaining items jump there directly.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < itemNum; i++)
        {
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
    /// Reached from the return button and from M_ChangeHeroItem after HeroUp is sent.
    /// </summary>
    public void on_return_click()
    {
        _root.MVCManagerInc.add_control("C_Squad", null);
        _root.MVCManagerInc.del_control("C_ChangeHero");
    }
    public List<Hero> heroListSort(List<Hero> herolist) 
    {
        // Each site entry is compared as an int with the hero id parsed by int.Parse, so a
        // non-numeric hero id throws FormatException. A hero that matches any entry is left out.
        JSONArray site = _root.UserInfo["site"].AsArray;
        int num = site.Count;
        List<Hero> herolist_two = new List<Hero>();
        foreach (Hero hero in herolist)
        {
            bool flag = false;
            for (int j = 0; j < num; j++)
            {
                if (site[j].AsInt == int.Parse(hero.getId()))
                {
                    flag = true;
                    break;
                }
            }
            if (flag == false)
            {
                herolist_two.Add(hero);
            }
        }
        int num2 = herolist_two.Count;
        // Orders heroes descending by stars, then forward level, then strength level. For example,
        // of two 4-star heroes at forward levels 2 and 1, the forward-2 hero comes first whatever
        // their strength.
        for (int i = 0; i < num2; i++)
        {
            for (int j = i + 1; j < num2; j++)
            {
                bool flag = false;
                if (herolist_two[i].getStars() < herolist_two[j].getStars())
                {
                    flag = true;
                }
                else if (herolist_two[i].getStars() == herolist_two[j].getStars())
                {
                    if (herolist_two[i].getForwardlevel() < herolist_two[j].getForwardlevel())
                    {
                        flag = true;
                    }
                    else if (herolist_two[i].getForwardlevel() == herolist_two[j].getForwardlevel() && herolist_two[i].getStrengthlevel() < herolist_two[j].getStrengthlevel())
                    {
                        flag = true;
                    }
                }
                if (flag == true)
                {
                    Hero h = herolist_two[j];
                    herolist_two[j] = herolist_two[i];
                    herolist_two[i] = h;
                }
            }
        }
        return herolist_two;
    }
    public void Destroy()
    {
        cleanControls();
    }
    private void cleanControls()
    {
     
    }
}
