using UnityEngine;

/// <summary>
/// Strengthen-success effect: shows the levels gained (a critical success when more than one) and
/// removes itself.
/// </summary>
public class EquipStrengthSuccess : MonoBehaviour
{
	public UILabel Text;

	public void init(int levels, bool multi)
	{
		Text.text = (multi ? "暴击！" : "强化成功！") + "等级+" + levels;
		Invoke("Hide", 1.5f);
	}

	private void Hide()
	{
		Destroy(gameObject);
	}
}
