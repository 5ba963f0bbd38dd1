/*
 * Inspector references for one achievement entry. M_StarAchiItem fills the 1-suffixed fields when
 * the entry is reached, and otherwise the 2-suffixed ones plus the progress slider.
 */
using UnityEngine;

public class V_StarAchiItem : MonoBehaviour 
{
	public UILabel AchiName1;
	public UILabel AchiName2;
	public UILabel AchiNeedFavor1;
	public UILabel AchiNeedFavor2;
	public Transform WhetherComplete;
	public Transform GrayBg;
	public UISprite ItemPic;
	public UISprite ItemPicBg;
	public UILabel NeededFavor;
	public Transform Active;
	public Transform Inactive;
	public UISlider FavorValue;
	public UILabel FavorPercent;
}
