/*
 * Widget references of one bag row, set in the prefab, with no behaviour.
 */
using UnityEngine;

/// <summary>
/// One row of the equipment bag.
/// </summary>
public class V_EquipBagItem : MonoBehaviour {
	public MVCEventTrigger IconBtn;
	/// <summary>
	/// The size 4 applies only when the component is first added. Once the prefab saves the array,
	/// its stored length replaces this one.
	/// </summary>
	public MVCEventTrigger[] Btns = new MVCEventTrigger[4];
	public UILabel Type;
	public UILabel Name;
	public UILabel Des;
	public UILabel Star;
	public UILabel Level;
	public UILabel Bouns;
	public UILabel Quality;
	public UILabel Num;
	public UISprite IconBg;
	public UISprite Icon;
	public UIAtlas ItemIconAtlas;
	public UIButton IconB;
	public GameObject SuitEffect;
	public GameObject NotClooected;
}
