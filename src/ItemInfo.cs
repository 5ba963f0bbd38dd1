using UnityEngine;

/// <summary>
/// One entry of the collection atlas; type is "hero", "equip" or "treasure".
/// </summary>
public class ItemInfo
{
	public string id;
	public string name;
	public string headPic;
	public string stars;
	public string type;
	public bool isHas;
}
