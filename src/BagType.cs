using UnityEngine;

/// <summary>
/// Bag types whose goods are stacks with a count (they use the sell screen's SpSellItem rows).
/// </summary>
public enum BagType
{
	UNLOCK_ITEM = 5,		// equipment fragments, combined to unlock a piece of equipment
	CAMP_BATTLE_ITEM = 10	// props
}
