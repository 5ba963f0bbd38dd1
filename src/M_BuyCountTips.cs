/*
 * Drives the buy-count prompt. setInfo fills the labels and records which kind of purchase is
 * offered, setData stores an extra argument, and confirm forwards the purchase to the duplicate
 * model before closing. Close and cancel both close without buying.
 */
using UnityEngine;

public class M_BuyCountTips :ModelBase {
	public V_BuyCountTips Viewer;
	public C_BuyCountTips Controler;
	
	private int mark;
	private string data;
	
	public void init ()
	{
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.CancelBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.ConfirmBtn.onClick.Add (new EventDelegate (this, "on_ConfirmBtn_click", new EventData (this, null)));
	}
		
	//按钮点击 
	public void on_close_click (EventData e)
	{
		//关闭event模块 
		_root.MVCManagerInc.del_control ("C_BuyCountTips");
	}
	
	public void on_ConfirmBtn_click (EventData e)
	{
		// Mark values other than 1 and 2 buy nothing, but the prompt still closes.
		if (mark == 1)
		{
			//精英副本
			(_root.MVCManagerInc.get_model ("C_Duplicate") as M_Duplicate).buyEliteCopyCount ();
			
		} else if (mark == 2)
		{
			//活动副本
			(_root.MVCManagerInc.get_model ("C_Duplicate") as M_Duplicate).buyActivityCopyCount (data);
		}
		
		_root.MVCManagerInc.del_control ("C_BuyCountTips");
		
	}
	
	public void setInfo (int mType, string title, string buynum, string freenum, string viplevel)
	{
		mark = mType;
		Viewer.Title.text = title;
		Viewer.BuyNums.text = buynum;
		Viewer.VipLevel.text = viplevel;
		Viewer.FreeNums.text = freenum;
	}
	
	/// <summary>
	/// Only the mark 2 branch reads this value, so it has to be set before confirm is pressed.
	/// </summary>
	public void setData (string _data)
	{
		data = _data;
	}
	
}
