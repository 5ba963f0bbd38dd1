using UnityEngine;

/// <summary>
/// Handbook entry that shows a pet's name, picture and frame, with a button on the entry.
/// </summary>
public class V_PetIcon : MonoBehaviour {
	//	图鉴名字
	public UILabel			PetName;
	//	图鉴图片
	public UISprite			PetPic;
	//	图鉴背景框
	public UISprite			PetBg;
	//	图鉴存储
	public MVCEventTrigger	PetBtn;
}
