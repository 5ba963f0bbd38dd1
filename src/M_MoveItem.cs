using UnityEngine;
using SimpleJSON;

public class M_MoveItem : ModelBase
{
	public V_MoveItem Viewer;
	public C_MoveItem Controler;

	public void init()
	{
	}

	/// <summary>
	/// A teamnewslist row: content (the news text) and createtime (epoch seconds).
	/// </summary>
	public void setInfo(JSONNode info)
	{
		Viewer.Content.text = info["content"];
		Viewer.Time.text = DateTimeUtil.time_to_string_e8(info["createtime"].AsDouble);
	}
}
