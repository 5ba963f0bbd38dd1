/*
 * Fills one favor bonus row from a "|"-separated string and switches the row between the gray
 * (locked) and colored (unlocked) look.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

//FavorLevelPlus的Model基类
public class M_FavorLevelPlus : ModelBase
{
	public V_FavorLevelPlus Viewer;
	public C_FavorLevelPlus Controler;
	
	//初始化
	public void init ()
	{
		
	}
		
	//析构
	public void Destroy ()
	{	
	}
	
	public void setInfo(string str, int i)
	{
		Viewer.Num.text = (i+1).ToString();
		string[] array = str.Split ("|".ToCharArray());
		// The second character of the first field picks the bonus type: attack, physical defense,
		// magic defense or health.
		string arr = array[0].Substring(1,1);
		Viewer.Value.text	 = array[2];
		switch (arr)
		{
		case "1":
			Viewer.Type.text = "攻击:";
			Viewer.Red.spriteName = "btn_004";
			break;
		
		case "2":
			Viewer.Type.text = "物防:";
			Viewer.Red.spriteName = "btn_003";
			break;
		
		case "3":
			Viewer.Type.text = "法防:";
			Viewer.Red.spriteName = "btn_005";
			break;
		
		case "4":
			Viewer.Type.text = "生命:";
			// Health values are shown times 10: a third field of "12" is shown as 120.
			Viewer.Value.text = (System.Int32.Parse(array[2]) * 10).ToString();
			Viewer.Red.spriteName = "btn_002";
			break;
		}
		
	}
	
	public void setGray()
	{
		Viewer.Num.color = Color.gray;
		Viewer.Type.color = Color.gray;
		Viewer.Value.color = Color.gray;
		Viewer.Red.color = Color.gray;
	}
	
	public void setColorful()
	{
		Viewer.Num.color = new Color(0, 0.49019608f, 0,1);
		Viewer.Type.color = new Color(1,0.94509804f,0.24313726f,1);
		Viewer.Value.color = new Color(1,0.94509804f,0.24313726f,1);
		Viewer.Red.color = Color.white;
	}
}
