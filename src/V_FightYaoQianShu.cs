using UnityEngine;

/// <summary>
/// The money-tree panel: the round and the total damage.
/// </summary>
public class V_FightYaoQianShu : MonoBehaviour {
	public UILabel Round;
	public UILabel Hurt;
}
