using UnityEngine;

/// <summary>
/// 顶部更新条: the round of the fight and the cards dropped so far.
/// </summary>
public class M_FightTop : ModelBase {

	public V_FightTop Viewer;
	public C_FightTop Controler;

	private int DropCount = 0;

	public void init() {
		round(0);
		Viewer.DropNum.text = "0";
	}

	/// <summary>
	/// Round 0 clears the round.
	/// </summary>
	public void round(int _round) {
		Viewer.Round.text = _round == 0 ? string.Empty : "第" + _round + "回合";
	}

	public void drop_card() {
		DropCount ++;
		Viewer.DropNum.text = DropCount.ToString();
	}
}
