/*
 * Inspector references only, with no behaviour.
 */
using UnityEngine;

/// <summary>
/// Fight soul introduction by dragon type.
/// </summary>
public class V_FightSoulIntroduce : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	/// <summary>
	/// DragonTypes, SelectedBgs and Boxs are sized in the prefab, and nothing here ties their
	/// lengths together.
	/// </summary>
	public MVCEventTrigger[] DragonTypes;
	public UILabel DragonTypeNameShow;
	public UISprite DragonTypeSpriteShow;
	public UILabel DragonTypeDesShow;
	public GameObject[] SelectedBgs;
	public GameObject[] Boxs;
	public UIGrid FightSoulListGrid;
	public UIScrollView ScrollView;
	public Transform FightSoulItem;
}
