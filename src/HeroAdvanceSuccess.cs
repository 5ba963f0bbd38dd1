using UnityEngine;

/// <summary>
/// Advance-success panel: the hero's new forward level and stats; it removes itself after a while.
/// </summary>
public class HeroAdvanceSuccess : MonoBehaviour
{
	public UILabel Name;
	public UILabel ForwardLevel;
	public UILabel Hp;
	public UILabel Attack;
	public UILabel Def;
	public UILabel MDef;

	public void initData(Hero hero)
	{
		Name.text = hero.getName();
		ForwardLevel.text = "+" + hero.getForwardlevel();
		Hp.text = HeroUtil.caculate_hp(hero).ToString();
		Attack.text = HeroUtil.caculate_atk(hero).ToString();
		Def.text = HeroUtil.caculate_def(hero).ToString();
		MDef.text = HeroUtil.caculateMagicDef(hero).ToString();
		Invoke("Hide", 2f);
	}

	private void Hide()
	{
		Destroy(gameObject);
	}
}
