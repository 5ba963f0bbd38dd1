using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Options menu widgets: menu buttons, sound toggles and the gift code entry with its reward popup.
/// </summary>
public class V_Menu : MonoBehaviour {
	
	public GameObject Menu;							//菜单
	public GameObject Star_Reward;					//激活码输入

	/// <summary>
	/// Read from index 1 to 6 by M_Menu.init, so the list needs at least seven entries.
	/// </summary>
	public List<UIImageButton> ListBtn;				//菜单按钮
	
	public MVCEventTrigger HideBtn;					//隐藏激活码输入
	public MVCEventTrigger ExcuteBtn;				//关闭
	public MVCEventTrigger ExchangeBtn;				//确认兑换

	public UIInput cardid;							//卡号输入
	public UIImageButton BgMusicButton;	//背景音乐开关
	public UIImageButton BgSoundEffectButton;	//背景音效开关
	public UISprite BgMusic;			//背景音乐开关
	public UISprite BgSoundEffect;		//背景音效开关
	public UILabel PictureName;			//原画名称

	public Transform SignInRewardMC;				//奖励界面
}
