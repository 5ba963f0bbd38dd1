/*
 * One tower node: Awake wires its click to send challenge to C_TrialTower, and setInfo loads the
 * name and icon from sg_tower. The battle-state methods toggle the marker together with the button
 * collider, so the collider is enabled only while the marker shows.
 */
using UnityEngine;

public class TrialTowerPoint : MonoBehaviour {

    public UILabel Name;

    public UISprite Icon;

    public UISprite IconBg;

    public GameObject Boss;

    public GameObject Battle;

    public MVCEventTrigger IconBtn;

    private MainCore _root;

	void Awake () {
        _root = SceneConfig.instance()._root;
        IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this)));
	}

    public void setInfo(int id) {
        string sql = "SELECT * FROM sg_tower WHERE id="+id;
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        while (qr.Step()) {
            Name.text = qr.GetString("name");
            int box = qr.GetInteger("box");
            Icon.spriteName = qr.GetString("icon");
            // box 1 shows the boss marker and hides the icon background; other values hide the
            // boss marker but leave the background as it was.
            if (box == 1) {
                Boss.SetActive(true);
                IconBg.gameObject.SetActive(false);
            } else {
                Boss.SetActive(false);
            }
        }
    }

    public void setBattleState() {
        Battle.SetActive(true);
        IconBtn.transform.GetComponent<BoxCollider>().enabled = true;
    }

    public void hideBattleState() {
       Battle.SetActive(false);
       IconBtn.transform.GetComponent<BoxCollider>().enabled = false;
    }

    void on_click() {
        _root.MVCManagerInc.send("C_TrialTower", "challenge", null);
    }
}
