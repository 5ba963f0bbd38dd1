/// <summary>
/// Holds UI references for a screen with currency and power labels, instruction and reward panels
/// with their buttons, and arrays of star, map and tween sprites. It also has per-slot reward name,
/// star and receive labels, a set of numbered popup objects (tankuang1 to tankuang5) with their
/// confirm, cancel and close triggers, a scroll view with an item template, and sprite atlases. It
/// has no behaviour of its own. None of its fields or array sizes are set here, so another
/// component must assign and read them.
/// </summary>
public class V_Astrology : UnityEngine.MonoBehaviour
{
	public UILabel Copper;

	public UILabel Gold;

	public UILabel Power;

	public MVCEventTrigger InstructionBtn;

	public MVCEventTrigger HideBtn;

	public MVCEventTrigger RewardBtn;

	public UnityEngine.GameObject InstructionPanel;

	public UnityEngine.GameObject RewardPanel;

	public MVCEventTrigger FreshBtn;

	public MVCEventTrigger CloseRewardBtn;

	public UILabel curStars;

	public UILabel RewardStars;

	public UILabel Free_refresh;

	public UILabel AstrologyNum;

	public UISprite[] starMap;

	public UISprite[] asterMap;

	public UIPanel Bar;

	public UISprite[] tween;

	public UISprite[] tween2;

	public MVCEventTrigger[] asterBtn;

	public UILabel label;

	public UnityEngine.GameObject[] star_reward;

	public UILabel[] reward_name;

	public UILabel[] reward_stars;

	public UILabel[] recive;

	public UILabel stars;

	public UILabel leaveNum;

	public UISprite[] Map;

	public UISprite[] Bg;

	public MVCEventTrigger[] IconBtn;

	public MVCEventTrigger acceptBtn;

	public MVCEventTrigger rewardrefreshBtn;

	public MVCEventTrigger promoteBtn;

	public MVCEventTrigger closeBtn;

	public UnityEngine.GameObject windowInfo;

	public UILabel remainNum;

	public UnityEngine.GameObject refreshObj;

	public UnityEngine.GameObject promoteObj;

	public UnityEngine.GameObject tankuang1;

	public UnityEngine.GameObject tankuang2;

	public UnityEngine.GameObject tankuang3;

	public UnityEngine.GameObject tankuang4;

	public UnityEngine.GameObject tankuang5;

	public MVCEventTrigger tankuang1btn;

	public MVCEventTrigger tankuang2btn;

	public MVCEventTrigger tankuang3btn;

	public MVCEventTrigger tankuang4btn;

	public MVCEventTrigger tankuang4certain;

	public MVCEventTrigger tankuang4cancel;

	public MVCEventTrigger tankuang5certain;

	public MVCEventTrigger tankuang5cancel;

	public MVCEventTrigger tankuang5close;

	public UILabel tankuang5label;

	public UnityEngine.GameObject body;

	public MVCEventTrigger close_body_btn;

	public UnityEngine.Transform ScrollView;

	public UnityEngine.Transform Item;

	public MVCEventTrigger accept;

	public UIAtlas[] Atlas;

	public UIAtlas HeroBgAtlas;

	public UISprite[] shineKuang;

	public V_Astrology()
	{
	}
}
