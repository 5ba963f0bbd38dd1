/*
 * One feedable item in the favor screen's list. A click waits 0.2 s and, if the screen isn't
 * locked, starts the fly-in animation from this icon. 2 s after that it sends the 19-2 use request
 * for this item and the bound hero, whether or not the animation ran. setGoodsInfo binds the bag
 * item and the hero and fills the view from the local item table.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using SysUtils;

//FavorGoods的Model基类
public class M_FavorGoods : ModelBase
{
	public V_FavorGoods Viewer;
	public C_FavorGoods Controler;

	private JSONNode iconInfo;
	private int iconType;
	/// <summary>
	/// Filled with the server hero id passed by getGoodsList, not the table id.
	/// </summary>
	private int heroId; //当前情报id
	private int goodsId; //当前物品
	private int serverGoodsId; //服务器中的id
	private int foodStar = 0; 
	
	//初始化
	public void init ()
	{
		Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, null)));
	}
		
	//析构
	public void Destroy ()
	{
	}
	
	private IEnumerator DZJ()
	{
		yield return new WaitForSeconds(0.2f);
		Camera camera = GameObject.Find ("Camera").GetComponent<Camera>();
		Vector3 start = camera.WorldToScreenPoint(Viewer.Icon.transform.position);
		
		if (GameObject.Find("FamousGeneral").GetComponent<M_FamousGeneral>().passLockState())
		{
			GameObject.Find("FamousGeneral").GetComponent<M_FamousGeneral>().foodClickMove(start, Viewer.Icon.spriteName, foodStar);
		}
		
		yield return new WaitForSeconds(2f);
			
			RequestFavorGoodsUse();			
	}
	
	//申请服用道具
	public void RequestFavorGoodsUse()
	{
		JSONNode requestFavorGoodsUseNode = new JSONClass();
		requestFavorGoodsUseNode["code"] = "19-2";
		requestFavorGoodsUseNode["data"] = new JSONClass();
		requestFavorGoodsUseNode["data"]["user_star_id"].AsInt = heroId;
		requestFavorGoodsUseNode["data"]["user_item_id"].AsInt = serverGoodsId;
		
		_root.NetProxyInc.send_to_socket_php (requestFavorGoodsUseNode, true);
		// A "checkNextNode" event is posted right after the request is sent.
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}
	
	public void on_click(EventData e)
	{
		StartCoroutine(DZJ ());
	} 
	
	//设置物品信息
	//arg0 物品类型
	//arg1 物品图标
	//arg2 物品图标背景
	//arg3 显示星星
	//arg4 物品名字
	//arg5 物品数量
	public void setUIInfo(int type, string icon, string iconbg, int stars, string name, string count, JSONNode mInfo = null)
	{
		iconType = type;
		Viewer.Icon.spriteName = icon;
		Viewer.IconBg.spriteName = iconbg;
		// For items the name argument holds the experience gain, shown as "+" followed by that
		// number.
		Viewer.PlusNum.text = "+" + name;
		Viewer.Nums.text = count;
		iconInfo = mInfo;
	}
	
	public void setGoodsInfo(Goods goods, int generalId)
	{
		heroId = generalId;
		goodsId = goods.getItemId();
		serverGoodsId = goods.getId();
		
		string querySql;
		SQLiteQuery _Qr = null;
		querySql = "SELECT * FROM sg_item WHERE id=" + goodsId.ToString();
		_Qr = new SQLiteQuery(_root.ConnDBInc.DB,querySql);
		
		if (_Qr.Step())
		{
			iconInfo = _Qr.GetOneData();
			foodStar = iconInfo["stars"].AsInt;
			string iconBgStr = HeroUtil.getEquipIconBgSprite(foodStar);
			// The type argument is always 3 here. The item's sellexp is shown as the favor gain,
			// and its star count picks the icon background and the flying frame.
			setUIInfo(3,iconInfo["icon1"], iconBgStr,foodStar, iconInfo["sellexp"].AsInt.ToString(), goods.getCount().ToString(), iconInfo);
		}
		
		if (_Qr != null)	
		{
			_Qr.Release();	
		}
	}
}
