/*
 * Builds one trial tower reward row: init labels the floor with _id and makes one C_CommonIcon per
 * comma-separated entry of _dropItem, cloned from the Item template into the grid.
 */
using UnityEngine;

public class M_TrialRewardItem : ModelBase
{
	public V_TrialRewardItem Viewer;
	public C_TrialRewardItem Controler;
	
	public M_TrialRewardItem()
	{
		
	}
	
	public void init(int _id , string _dropItem)
	{
		Viewer.Layer.text = "试练塔第" + _id + "层";
		// An empty _dropItem still splits into one entry.
		string[] array = _dropItem.Split(',');
		for(int i = 0 ; i< array.Length ; i ++)
		{
			Transform tf = Instantiate(Viewer.Item) as Transform;
			tf.parent = Viewer.Grid.transform;
			tf.localPosition = Vector3.zero;
			tf.localScale = Vector3.one;
			
			C_CommonIcon control = new C_CommonIcon();
			control.Build(tf.gameObject , transform);
			control.Modeler.setRewardInfo(array[i]);
		}
		
		Viewer.Grid.Reposition();
	}

	public void setInfo()
	{
	}
	
	public void Destroy()
	{
		DestroyImmediate(gameObject);
	}
}
