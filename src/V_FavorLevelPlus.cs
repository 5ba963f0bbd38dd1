/*
 * Inspector references for one level bonus entry: background, number, state sprites, labels.
 */
using UnityEngine;

public class V_FavorLevelPlus : MonoBehaviour 
{
	public UISprite Bg;
	public UILabel Num;
	public UISprite Red;
	public UISprite Gray;
	public UILabel Type;
	public UILabel Value;
}
