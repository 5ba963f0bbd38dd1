/*
 * A favor achievement panel. passFavorNum stores the player's total favor and builds one item for
 * each row in sg_star_achievement, in id order, passing that total to every item. The close button
 * removes the panel's control.
 */
using UnityEngine;

//GeneralAchi的Model基类
public class M_GeneralAchi : ModelBase
{
	public V_GeneralAchi Viewer;
	public C_GeneralAchi Controler;
	
	private int favorNum;
	//初始化
	public void init ()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
	}
		
	//析构
	public void Destroy ()
	{
	}
	
	public void on_CloseBtn_click(EventData e)
	{
		_root.MVCManagerInc.del_control ("C_GeneralAchi");
	}
	
	public void achiItemInit()
	{
		int favorAchiNum = 0;
		Transform gridTransform = Viewer.ItemGrid.transform;
		
		
		string sql = "SELECT * FROM sg_star_achievement ORDER BY id";
		
		SimpleJSON.JSONNode tmpJsonNode;
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		while (qr.Step()){
			tmpJsonNode = qr.GetOneData();
			Transform tmpTr = Instantiate(Viewer.AchiItem) as Transform;
			tmpTr.name = "item" + favorAchiNum;
			tmpTr.parent = gridTransform;
			// Items are placed 157.29 units apart, and the grid layout is refreshed after each
			// one.
			tmpTr.localPosition = new Vector3(0,157.29f * favorAchiNum,0);
			tmpTr.localScale = Vector3.one;
			C_StarAchiItem itemTmp = new C_StarAchiItem();
			itemTmp.Build(tmpTr.gameObject, transform);
			itemTmp.Modeler.setInfo(tmpJsonNode, favorNum);
			favorAchiNum++;
			Viewer.ItemGrid.Reposition();
		}
		qr.Release();
		Viewer.ItemGrid.Reposition();
	}
	
	public void passFavorNum(int num)
	{
		favorNum = num;
		achiItemInit();
	}
	
}
