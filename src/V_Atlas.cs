/*
 * Holds the atlas screen's UI references: tab buttons with their panels, one table and scroll view
 * per section, and category buttons with highlight objects. M_Atlas indexes up to three tabs, four
 * equipment and two treasure entries, and clones ItemList for each row.
 */
using UnityEngine;

public class V_Atlas : MonoBehaviour
{
	public MVCEventTrigger[] TypeBtns;

	public MVCEventTrigger ReturnBtn;

	public GameObject[] TypeGameObject;

	public Transform ItemList;

	public UIScrollView HeroScrollVIew;

	public UITable HeroTable;

	public MVCEventTrigger[] EquipTypeBtn;

	public UIScrollView EquipScrollView;

	public UITable EquipTable;

	public GameObject[] EquipTypeBg;

	public MVCEventTrigger[] TreasureTypeBtn;

	public UIScrollView TreasureScrollView;

	public UITable TreasureTable;

	public GameObject[] TreasureTypeBg;

	public UILabel HeroText;

	public UISprite HeroSprite;

	public UILabel EquipText;

	public UISprite EquipSprite;

	public UILabel TreasureText;

	public UISprite TreasureSprite;

	public UILabel[] TotalText;

	public UISprite[] TotalSprite;

	public V_Atlas()
	{
	}
}
