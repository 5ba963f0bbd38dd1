/*
 * Holds the activity screen's scene references for M_Activity: ten buttons, three top-bar labels
 * and eight red badge objects. M_Activity.init binds nine of the buttons, and setRedInfo and the
 * click handlers toggle the badges.
 */
using UnityEngine;

public class V_Activity : MonoBehaviour
{
	public MVCEventTrigger PlunderBtn;
	public MVCEventTrigger ArenaBtn;
	public MVCEventTrigger MineBtn;
	public MVCEventTrigger DragonPearlBtn;
	public MVCEventTrigger BloodyPalaceBtn;
	public MVCEventTrigger FightingBtn;
	public MVCEventTrigger AttackOnMonsterBtn;
	public MVCEventTrigger LeiTaiPKBtn;
	public MVCEventTrigger EliteCopyBtn;
	public MVCEventTrigger ActivityCopyBtn;
	public UILabel FightValue;
	public UILabel SilverValue;
	public UILabel GoldValue;
	public GameObject ArenaRed;
	public GameObject MineRed;
	public GameObject BloodyPalaceRed;
	public GameObject FightingRed;
	public GameObject AttackOnMonsterRed;
	public GameObject LeiTaiPKRed;
	public GameObject EliteCopyRed;
	public GameObject ActivityCopyRed;
}
