/*
 * Scene references for the equipment change list: button, template, grid, title.
 */
using UnityEngine;

public class V_ChangeEquip : MonoBehaviour
{
	public MVCEventTrigger ReturnBtn;
	public Transform EquipItem;
	public UIGrid Grid;
	public UILabel Title;
}
