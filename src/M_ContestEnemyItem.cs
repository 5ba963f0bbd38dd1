/*
 * Fills one revenge row from a server JSON entry with name, level, strength, a star-tinted
 * background and a gender-based icon. It then adds up to four hero portraits looked up in the
 * local sg_hero table. The entry is kept so that the revenge button can send a type 2 battle
 * request for that user through C_BattleProxy.
 */
using UnityEngine;

public class M_ContestEnemyItem : ModelBase {
    public C_ContestEnemyItem Controler;
    public V_ContestEnemyItem Viewer;

    private SimpleJSON.JSONNode jsonInfo;
    public void init() {
        Viewer.RevengeBtn.onClick.Add(new EventDelegate(this, "revenge_on_click", new EventData(this, null)));
    }

    public void setInfo(SimpleJSON.JSONNode jsonInfo) {
        this.jsonInfo = jsonInfo;
        Viewer.Name.text = (string)jsonInfo["userinfo"]["nickname"];
        Viewer.Level.text = (string)jsonInfo["userinfo"]["level"];
        Viewer.Strength.text = (string)jsonInfo["userinfo"]["strength"];
        int stars = jsonInfo["userinfo"]["stars"].AsInt;
        int gender = jsonInfo["userinfo"]["gender"].AsInt;
        Viewer.IconBgs[0].color = HeroUtil.bgColor(stars);
        Viewer.Icons[0].spriteName = HeroUtil.getUserIconSpriteName(gender);
        Viewer.IconBgs[0].MakePixelPerfect();

        SimpleJSON.JSONArray heroJson = jsonInfo["userinfo"]["hero_ids"] as SimpleJSON.JSONArray;

        setHeroInfo(heroJson);
    }

    public void setHeroInfo(SimpleJSON.JSONArray jsonHero) {
        // At most four heroes are shown, so six ids fill four slots.
        int count = jsonHero.Count > 4 ? 4 : jsonHero.Count;
        for (int i = 0; i < count; i++) {
            SimpleJSON.JSONNode temHeroJson = jsonHero[i];
            int heroId = temHeroJson.AsInt;

            // Each id is looked up in the local database. A slot is made visible and tinted only
            // if a row comes back, and the first hero overwrites the slot 0 icon that setInfo set.
            string sql = "SELECT * FROM sg_hero WHERE id=" + heroId;
            SQLiteQuery qHero = new SQLiteQuery(_root.ConnDBInc.DB, sql);

            int jj = 0;
            while (qHero.Step()) {
                string headPic = qHero.GetString("headpic");
                // int.Parse throws if the stars column is not a whole number.
                int stars = int.Parse(qHero.GetString("stars"));

                Viewer.Icons[i].spriteName = headPic;
                Viewer.Icons[i].transform.parent.gameObject.SetActive(true);
                Viewer.IconBgs[i].color = HeroUtil.bgColor(stars);

                Viewer.IconBgs[i].MakePixelPerfect();

                jj++;
            }

        }
    }

    void revenge_on_click() {

        SimpleJSON.JSONNode nodevalue = new SimpleJSON.JSONClass();
        nodevalue["code"] = "39-5";
        nodevalue["round"].AsInt = 1;
        nodevalue["type"] = "2";
        nodevalue["user_id"] = jsonInfo["user_id"];
        nodevalue["nickname"] = jsonInfo["userinfo"]["nickname"];
        nodevalue["power"] = jsonInfo["userinfo"]["strength"];
        _root.MVCManagerInc.send("C_BattleProxy", "get_data", nodevalue);
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }
}
