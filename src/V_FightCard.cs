using UnityEngine;

/// <summary>
/// A card on the battle field: portrait, name, blood (percent), rage and buffs.
/// </summary>
public class V_FightCard : MonoBehaviour {
	public SpriteRenderer HeadTexture;
	public UILabel Name;
	public UILabel Blood;
	public UILabel Power;
	public UILabel Buff;
	public GameObject Highlight;
	public Animation Ani;

	public void set_highlight_off() {
		Highlight.SetActive(false);
	}
}
