using UnityEngine;

/// <summary>
/// The bar over the battle: round and dropped cards.
/// </summary>
public class V_FightTop : MonoBehaviour {
	public UILabel Round;
	public UILabel DropNum;
}
