/*
 * Holds the hunting screen's widgets as inspector-set fields: buttons for hunting, quick hunts and
 * dragon calls, currency labels, soul grids and the panels that are switched between. There is no
 * code to run.
 */
using UnityEngine;

/// <summary>
/// Soul hunting screen.
/// </summary>
public class V_HunterSoul : MonoBehaviour {
	public MVCEventTrigger HunterSoulBtn;
	public MVCEventTrigger QuickHuntSoul;
	public MVCEventTrigger CallDragonBall;
	public MVCEventTrigger CallOneTime;
	public MVCEventTrigger CallTenTimes;
	public MVCEventTrigger QuickHuntTenTimes;
	public MVCEventTrigger QuickHuntFiftyTimes;
	public MVCEventTrigger CloseQuickHuntSoul;
	public MVCEventTrigger CloseCallDragonBall;
	public MVCEventTrigger EquipFightSoul;
	public MVCEventTrigger FightSoulIntroduction;
	public MVCEventTrigger ChooseHuntSoul;
	public MVCEventTrigger ChooseFightSoul;
	public UISprite HunterType;
	public UILabel FightPoint;
	public UILabel Silver;
	public UILabel Coin;
	public UILabel HunterTypeName;
	public UILabel HunterCostCopper;
	public UILabel ShenlonglingNum;
	public UILabel BagContent;
	/// <summary>
	/// Boxs here holds Transforms while SelectSoul holds GameObjects, and the prefab sets the size
	/// of both.
	/// </summary>
	public Transform[] Boxs;
	public UIGrid FightSoulGrid;
	public Transform FightSoulItem;
	public UIScrollView SoulListScrollView;
	public Transform Effect;
	public GameObject QuickHunt;
	public GameObject CallDragon;
	public GameObject Fight;
	public GameObject Hunt;
	public GameObject[] SelectSoul;
	public Transform FightSoulList;
	/// <summary>
	/// A second grid beside FightSoulGrid. The two are separate objects, so filling one does not
	/// fill the other.
	/// </summary>
	public UIGrid FightSoulListGrid;
}
