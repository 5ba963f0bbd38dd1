/*
 * Scene references for a task row's map, progress, text, go button, score, rank and finish marker.
 */
using UnityEngine;

public class V_TaskItem : MonoBehaviour

{
	public UISprite Map;
	public UILabel Progress;
	public UILabel Infomation;
	public MVCEventTrigger goBtn;
	public UILabel getScore;
	public UILabel Rank;
	public GameObject Finish;

}
