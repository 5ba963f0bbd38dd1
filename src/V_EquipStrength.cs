/*
 * Inspector references for the strengthening popup; nothing here runs.
 */
using UnityEngine;

/// <summary>
/// Equipment strengthening popup.
/// </summary>
public class V_EquipStrength : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger StrengthBtn;
	public MVCEventTrigger AutoStrengthBtn;
	public UILabel Name;
	public UILabel Name2;
	public UILabel Quality;
	public UILabel StrengthCost;
	public UILabel CurStrengthLv;
	public UILabel StrengthLv;
	public UILabel Bouns;
	public UISprite Icon;
	public UISprite IconBg;
	public GameObject[] Stars;
	public Transform ChuiziAnimator;
	public Transform SuccessAnimator;
	public Transform EquipIconObj;
	public Transform SuccessPanleObj;
	/// <summary>
	/// A plain serialized float. If the prefab leaves it unset it reads 0, and this class never
	/// uses it itself.
	/// </summary>
	public float TimeInvoke;
}
