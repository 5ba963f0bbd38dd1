/*
 * Inspector references of the donation popup.
 */
using UnityEngine;

/// <summary>
/// Guild building (donation) popup.
/// </summary>
public class V_GuildBuild : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	/// <summary>
	/// Both size-4 initializers hold only for a freshly added component; the prefab's saved arrays
	/// replace them.
	/// </summary>
	public MVCEventTrigger[] Btns = new MVCEventTrigger[4];
	public GrayColor[] BtnColors = new GrayColor[4];
	public UILabel BuildDynamic;
	public UILabel Coin;
	public UILabel Gold;
	public UILabel PersonalContribute;
	public UILabel NextLevelNeed;
	public UILabel GuildLv;
	public UILabel BulidExp;
}
