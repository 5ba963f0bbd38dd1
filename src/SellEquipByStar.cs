using UnityEngine;

/// <summary>
/// The "sell by star" popup. StarChecks[i] selects stars i+1. Confirm hands the flags to the
/// equipment sell screen, or in hero mode (mark tag 2) to the hero sell screen, and closes the popup.
/// </summary>
public class SellEquipByStar : MonoBehaviour
{
	public UILabel Title;
	public UIToggle[] StarChecks = new UIToggle[4];
	public UILabel[] StarLabels = new UILabel[4];
	public MVCEventTrigger ConfirmBtn;
	public MVCEventTrigger CloseBtn;

	private MainCore _root;
	private int markTag;

	public void init(MainCore root)
	{
		_root = root;
		ConfirmBtn.onClick.Add(new EventDelegate(this, "on_confirm_click", new EventData(this)));
		CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
		setMarkTag(1);
	}

	/// <summary>
	/// 2: heroes of 1 to 4 stars; anything else: equipment of 1 to 3 stars.
	/// </summary>
	public void setMarkTag(int tag)
	{
		markTag = tag;
		Title.text = tag == 2 ? "按星级出售精灵" : "按星级出售装备";
		for (int i = 0; i < 4; i++) {
			StarChecks[i].value = false;
			StarChecks[i].gameObject.SetActive(i < 3 || tag == 2);
			StarLabels[i].text = (i + 1) + "星";
		}
	}

	private void on_confirm_click()
	{
		bool[] flags = new bool[4];
		for (int i = 0; i < 4; i++) {
			flags[i] = StarChecks[i].value;
		}
		if (markTag == 2) {
			(_root.MVCManagerInc.get_model("C_GeneralsSell") as M_GeneralsSell).onSellHeroByStarConfirm(flags);
		} else {
			(_root.MVCManagerInc.get_model("C_EquipSell") as M_EquipSell).onSellEquipByStarConfirm(flags);
		}
		on_close_click();
	}

	/// <summary>
	/// The equipment sell screen destroys the popup itself; the hero sell screen keeps no reference.
	/// </summary>
	private void on_close_click()
	{
		if (markTag == 2) {
			Destroy(gameObject);
		} else {
			(_root.MVCManagerInc.get_model("C_EquipSell") as M_EquipSell).onSellEquipByStarClose();
		}
	}
}
