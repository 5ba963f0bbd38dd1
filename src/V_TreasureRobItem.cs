/*
 * Widgets of one rob row; Icons and IconBgs are filled at the same index, up to three slots.
 */
using UnityEngine;

public class V_TreasureRobItem : MonoBehaviour
{
	public MVCEventTrigger RobBtn;
	
	public UILabel Level;
	public UILabel Name;
	public UILabel Probability;
	
	public UISprite[] Icons;
	public UISprite[] IconBgs;
}
