using UnityEngine;

/// <summary>
/// One hero row in the selection windows.
/// </summary>
public class V_HeroSelectItem : MonoBehaviour {
	public UIToggle Check;
	public UILabel Name;
	public UILabel Level;
	public UILabel Quality;
	public UILabel Price;
	public UISprite Nation;
	public UISprite Icon;
	public UISprite IconBg;
	public GameObject[] StarObjs;
	public Transform coinObj;
	public Transform expObj;
}
