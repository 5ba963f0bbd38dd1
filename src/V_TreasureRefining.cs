/*
 * Inspector references of the refining screen, with the current and next states side by side.
 */
using UnityEngine;

/// <summary>
/// Treasure refining screen.
/// </summary>
public class V_TreasureRefining : MonoBehaviour {
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger RefiningBtn;
	/// <summary>
	/// The two treasure icons are UITextures that show whole textures, while the consumed good's
	/// icon is a UISprite drawn from an atlas by name.
	/// </summary>
	public UITexture CurIcon;
	public UITexture NextIcon;
	public UISprite CurIconBg;
	public UISprite NextIconBg;
	public UISprite ConsumeGoodIconBg;
	public UISprite ConsumeGoodIcon;
	public GameObject[] Stars;
	public UILabel CurName;
	public UILabel CurName2;
	public UILabel CurQuality;
	public UILabel CurRefineLv;
	public UILabel NextName;
	public UILabel NextName2;
	public UILabel NextQuality;
	public UILabel NextRefineLv;
	public UILabel RefineCost;
	public UILabel RefineNeedNum;
}
