using UnityEngine;

/// <summary>
/// 摇钱树: the money-tree panel of activity copy 300001, adding up the damage done to the tree.
/// </summary>
public class M_FightYaoQianShu : ModelBase {

	public V_FightYaoQianShu Viewer;

	private int Hurt = 0;

	public void init() {
		Viewer = Controler.ViewerGameObj.GetComponent(typeof(V_FightYaoQianShu)) as V_FightYaoQianShu;
		Viewer.Hurt.text = "0";
	}

	public void hurt(int _hurt) {
		Hurt += _hurt;
		Viewer.Hurt.text = Hurt.ToString();
	}
}
