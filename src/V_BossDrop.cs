/*
 * Holds the name and damage labels and the animation of a boss damage item.
 */
using UnityEngine;

public class V_BossDrop : MonoBehaviour {
	public UILabel PlayerName;
	public UILabel BossDamage;

	public Animation BossDrop;
}
