using UnityEngine;

/// <summary>
/// Holds the widgets of the main pet screen. There are the hero's navigation triggers and one-key
/// forage, the hero stat labels, and an array of cooldown effects. There are also the hero and pet
/// pictures with a quality texture for each pet, food and evolve state sprites, forage result
/// transforms and the two tweens that fade the forage messages.
/// </summary>
public class V_PetMain : MonoBehaviour {
	//1.初始页面英雄形象各按钮
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PetBtn;
	public MVCEventTrigger CapturedBtn;
	public MVCEventTrigger SelectBtn;
	
	public MVCEventTrigger OneKeyForageBtn;
	
	//英雄属性Label
	public UILabel Sp;
	public UILabel FanNum;
	public UILabel Copper;
	public UILabel Gold;
	
	public UILabel FoodAll;
	public UILabel Hp;
	public UILabel Strength;

	public UILabel SeePetDataT;

	public GameObject[] EffectCD;
	public UITexture HeroPic;
	/// <summary>
	/// PetPicT and PetQualityT are parallel texture arrays.
	/// </summary>
	public UITexture[] PetPicT;
	public UISprite PetFoodState;
	public UISprite PetFreeEvolveState;
	public UISprite FoodState;
	public Transform ForageFinishedT;

	public UITexture[] PetQualityT;
	public Transform MarkT;
	public UILabel ForageTimes;
	/// <summary>
	/// These UITween fields drive the fade of the forage fail and finished messages.
	/// </summary>
	public UITween ForageFailDisappearT;
	public UITween ForageFinishedDisappearT;
	public UITexture HeroButton;
}
