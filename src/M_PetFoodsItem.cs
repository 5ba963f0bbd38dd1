using UnityEngine;
using SimpleJSON;

/// <summary>
/// One food in the feed panel; a tap feeds it to the pet of the centred slot (26-6, answered in
/// M_PetMain).
/// </summary>
public class M_PetFoodsItem : ModelBase
{
	public V_PetFoodsItem Viewer;
	public C_PetFoodsItem Controler;

	private Goods foodInfo;
	private int userPetId;

	public void init()
	{
		Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_IconBtn_click", new EventData(this, null)));
	}

	public void Destroy()
	{
	}

	public void setGoodsInfo(Goods food, int _userPetId)
	{
		foodInfo = food;
		userPetId = _userPetId;
		Viewer.Icon.spriteName = food.getSmallIcon();
		Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(food.getStars());
		Viewer.Nums.text = food.getCount().ToString();
		Viewer.PlusNum.text = "+" + food.getSellexp();
	}

	public void on_IconBtn_click(EventData e)
	{
		JSONNode _sendObject = new JSONClass();
		_sendObject["code"] = "26-6";
		_sendObject["data"] = new JSONClass();
		_sendObject["data"]["user_pet_id"].AsInt = userPetId;
		_sendObject["data"]["user_item_id"] = foodInfo.getBackId();
		_root.NetProxyInc.send_to_socket_php(_sendObject, true);
	}
}
