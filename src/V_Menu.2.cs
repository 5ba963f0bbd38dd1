/*
 * Holds scene references for a menu: list and action buttons, two panels, a card id label, and the
 * music and sound effect toggle sprites with their buttons.
 */
using UnityEngine;

public class V_Menu : MonoBehaviour {
	public MVCEventTrigger[] ListBtn;
	public MVCEventTrigger HideBtn;
	public MVCEventTrigger ExcuteBtn;
	public MVCEventTrigger ExchangeBtn;
	public UIPanel Star_Reward,Announcement;
	public UILabel cardid;
	public Transform SignInRewardMC;
	public UISprite BgMusic;
	public UIButton BgMusicButton;
	public UISprite BgSoundEffect;
	public UIButton BgSoundEffectButton;
}
