/*
 * Scene references for one hero change row: button, portrait, stars, levels, nation, quality.
 */
using UnityEngine;

public class V_ChangeHeroItem : MonoBehaviour
{
	public MVCEventTrigger UpBtn;
	public UISprite HeroIcon;
	public UILabel Name;
	public GameObject[] Stars;
	public UILabel StrengthLv;
	public UILabel ForwardLv;
	public UISprite Nation;
	public UILabel Quality;
	public UISprite HeroIconBg;
}
