/*
 * Shows one reward tier. The label takes rankblock, and rewarddata is split on commas into one
 * C_CommonIcon per piece.
 */
using UnityEngine;

public class M_ContestRewardItem : ModelBase {
    public C_ContestRewardItem Controler;
    public V_ContestRewardItem Viewer;

    public void init() { }

    public void setInfo(SimpleJSON.JSONNode jsonInfo) {
        Viewer.Ranking.text = "第" + (string)jsonInfo["rankblock"]+"名";
        string rewardData = (string)jsonInfo["rewarddata"];

        setRewardItem(rewardData);
    }

    public void setRewardItem(string rewardData) {
        // An input of a,b,c yields three icons. An empty string still yields one empty piece and
        // therefore one icon.
        string[] rewardDatas = rewardData.Split(new char[] { ',' });

        foreach (string rd in rewardDatas) {
            Transform icon = (Transform)GameObject.Instantiate(Viewer.IconItem);
            icon.parent = Viewer.Grid.transform;
            icon.localPosition = Vector3.zero;
            icon.localScale = Vector3.one;

            C_CommonIcon commonIcon = new C_CommonIcon();

            commonIcon.Build(icon.gameObject, transform);
            commonIcon.Modeler.setRewardInfo(rd);
        }
        Viewer.Grid.Reposition();
    }
}
