/*
 * Shows one guild shop entry and passes its buy click to the guild shop model. init must be called
 * before initData, because initData reads guild info through the stored root. A purchase sends the
 * entry's id field, not the item id parsed from rewarddata.
 */
using UnityEngine;
using SimpleJSON;

public class GuildShopItem : MonoBehaviour
{
	private MainCore _root;
	private string id;
	private string itemid;
	public UILabel ItemName;
	public UILabel Price;
	public UILabel CanBuyNum;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel NeedLevel;
	public MVCEventTrigger BuyBtn;
	public MVCEventTrigger IconBtn;
	public Transform IconItem;

	public void init(MainCore root)
	{
		_root = root;
		BuyBtn.onClick.Add(new EventDelegate(this, "on_buy_click", new EventData(this, null)));
	}

	public void initData(SimpleJSON.JSONNode _data, int _type)//_type 1 团队商店 0个人商店
	{
		//需要军团等级
		int teamlevel = _root.GuildInfo["teaminfo"]["storelevel"].AsInt;
		int needlevel = _data["needlevel"].AsInt;
		id = _data["id"];
		string rewarddata = _data["rewarddata"];
		// rewarddata is split on pipes and its second field is kept, so "a|b|c" gives "b".
		itemid = rewarddata.Split('|')[1];
		Price.text = _data["worth"];
		// The level lock is checked only for the personal shop (_type 0), where it shows while the
		// guild's store level is below needlevel.
		if(_type == 1)//团队商场，0个人商场
		{
			CanBuyNum.text = "军团       还剩" + _data["remainnums"] + "个";
		}
		else
		{
			CanBuyNum.text = "个人       可以买" + _data["remainnums"] + "个";
			if(teamlevel < needlevel)
			{
				NeedLevel.text = string.Format("{0}{1}{2}", "军团商场", needlevel, "级开启");
				NeedLevel.gameObject.SetActive(true);
			}
			else
			{
				NeedLevel.gameObject.SetActive(false);
			}
		}
		// The icon is a new IconItem instance at a fixed offset, built as a common icon from the
		// same rewarddata.
		Transform tf = UnityEngine.Object.Instantiate(IconItem) as Transform;
		tf.parent = this.transform;
		tf.localPosition = new Vector3(-148, 22, 0);
		tf.localScale = Vector3.one;	
		C_CommonIcon ctrl = new C_CommonIcon();
		ctrl.Build(tf.gameObject, transform);
		ctrl.Modeler.setRewardInfo(rewarddata);
	}
	
	private void on_buy_click()
	{
		// The C_GuildShop model must be registered with the MVC manager when this is clicked.
		M_GuildShop model = _root.MVCManagerInc.get_model("C_GuildShop") as M_GuildShop;
		model.sendCodeExchange(id);
	}

	public void destroy()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
