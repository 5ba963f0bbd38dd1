/*
 * Holds the icon's widgets; M_CommonIcon reads Atlas entries 0 to 4, so five are needed.
 */
using UnityEngine;

public class V_CommonIcon : MonoBehaviour {
	
	public MVCEventTrigger IconBtn;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Nums;
	public UILabel Name;
	
	public UIAtlas[] Atlas;
	public UIAtlas HeroBgAtlas;
	
	public GameObject SuitEffect;
}
