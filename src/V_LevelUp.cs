/*
 * Editor-set references for the level-up popup's confirm button, level label, lineup tip label and
 * reward object.
 */
using UnityEngine;
public class V_LevelUp : MonoBehaviour
{
    public MVCEventTrigger ConfirmBtn;
	public UILabel Level;
	public UILabel LineupTips;
	public GameObject LevelRewardObj;
}
