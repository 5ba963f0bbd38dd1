/*
 * Widget references for one VIP level row; VipLevels is indexed by the row index.
 */
using UnityEngine;

public class V_VipLevelDes:MonoBehaviour
{
	public Transform[] VipLevels;
	public UILabel LevelDes;
}
