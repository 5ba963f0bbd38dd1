using UnityEngine;

/// <summary>
/// Bag state shared by the bag, equipment bag and sell screens.
/// </summary>
public static class BagParam
{
	/// <summary>
	/// Bag type shown or sold: 1 equipment, 5 equipment fragments, 14 costumes, 10 props, 11 treasures.
	/// </summary>
	public static int bagType;

	/// <summary>
	/// Keys of UserInfo["bagsize"] and ["bagbuy"] for the bag tabs (props, treasures).
	/// </summary>
	public static string[] BagBtnType = new string[]{"props", "treasures"};

	/// <summary>
	/// Keys of UserInfo["bagsize"] and ["bagbuy"] for the equipment bag tabs (equipment, fragments, costumes).
	/// </summary>
	public static string[] EquipBagBtnType = new string[]{"equips", "fragments", "fashions"};
}
