using UnityEngine;

/// <summary>
/// Fight soul upgrade screen: the badge being upgraded and a grid of badges to consume.
/// </summary>
public class V_UpgradeFightSoul : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger UpgradeBtn;
	public MVCEventTrigger AutoSelectBtn;
	public UILabel SoulName;
	public UILabel SoulLevel;
	public UILabel NextLevel;
	public UILabel Bouns;
	public UILabel ExpText;
	public UILabel SelectNum;
	public UISlider ExpBar;
	public UISprite SoulPic;
	public UISprite SoulBg;
	public UIGrid SoulGrid;
	public Transform SoulItemT;
}
