/*
 * Fills one announcement row from a JSON node and returns the row's height so rows can be stacked.
 */
using UnityEngine;
using SimpleJSON;

public class LabelItem : MonoBehaviour {
	public UILabel Title;				//公告标题
	public UILabel ContentText;			//公告内容
	public UILabel StartTime;			//开始时间

	public int SetInfo(JSONNode info, int mIndex){
		Title.text = info["title"];
		ContentText.text = info["content"];
		StartTime.text = "活动开始时间：" + info["starttime"];
		int _height;
		int textHeight = ContentText.height;
		// Height is 78 fixed plus the content label's height plus a 10 gap, e.g. a 40-high text
		// gives 128.
		_height = 78 + textHeight + 10;
		return _height;
	}
	public void Destroy(){
		Destroy(gameObject);
	}
}
