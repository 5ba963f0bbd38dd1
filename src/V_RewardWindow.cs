/*
 * Reward window parts: close trigger, a table, and one item transform each for copper, gold, god,
 * power, prop and hero.
 */
using UnityEngine;

public class V_RewardWindow:MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UITable Table;
	public Transform CopperItem;
	public Transform GoldItem;
	public Transform GodItem;
	public Transform PowerItem;
	public Transform PropItem;
	public Transform HeroItem;
}
