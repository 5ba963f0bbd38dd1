/*
 * Holds one fight row's widgets: a name, head and win/lose marker for each side, a fight number
 * label and a trigger to see the fight's progress.
 */
using UnityEngine;

public class V_PKFightItem : MonoBehaviour {

	public UILabel NameLeft;
	public UILabel NameRight;
	
	public Transform WinLeftT;
	public Transform WinRightT;
	
	public Transform LoseLeftT;
	public Transform LoseRightT;
	
	public UISprite HeadLeft;
	public UISprite HeadRight;
	
	public UILabel FightNum;
	
	public MVCEventTrigger SeeFightProgress;

}
