/*
 * Model of the welfare activity panel. init registers Php_38_11 as the handler for the 38-11
 * reply, then sends that request with empty data through the socket proxy. The handler fills the
 * four labels of V_WelfareActivity from the reply's content object.
 */
using UnityEngine;
using System;
using SimpleJSON;
public class M_WelfareActivity : ModelBase
{
	public C_WelfareActivity Controler;
	public V_WelfareActivity Viewer;
	private int currentType;
	#region initialization
	public void init()
	{
		EventCenter.instance().asyn_add(this,"Php_38_11");
		sendMessage();

	}
	#endregion
	
	private void sendMessage()
	{
		JSONNode param = new JSONClass();
		param["code"] = "38-11";
		param["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(param, true);
	}

	public void Php_38_11(EventData e)
	{
		JSONNode node = new JSONClass();
		node = e.Data as JSONNode;
		string startTime = (string)node["content"]["starttime"];
		string endTime = (string)node["content"]["endtime"];
		// starttime and endtime arrive as numeric strings. int.Parse throws if either is missing
		// or not numeric, and then none of the labels are filled.
		Viewer.ActivityTime.text = DateTimeUtil.time_to_string_e8(int.Parse(startTime))+"至"+DateTimeUtil.time_to_string_e8(int.Parse(endTime));
		Viewer.Title.text = (string)node["content"]["title"];
		Viewer.Instroduction.text = (string)node["content"]["instrunction"];
		Viewer.Reward.text = (string)node["content"]["welfare"];

	}

	private string getFormatDay(int time)
	{
		DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(time).ToLocalTime();
		string formatDate = dt.Year.ToString() + "年" + dt.Month.ToString() + "月" + dt.Day.ToString() 
			+ "日" + dt.Hour.ToString() + "时" + dt.Minute.ToString() + "分";
		return formatDate;
	}
	
}
