/*
 * Holds the hero-icon parts filled by the shop preview list and by the multi-draw card screen.
 */
using UnityEngine;

public class ShopHeroIcon:MonoBehaviour
{   
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Name;

	public SpriteRenderer HeadTexture;
	public UITexture BackGoundTexture;
	public UIGrid Grid;
	public GameObject[] Stars;
}
