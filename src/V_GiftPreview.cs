/*
 * Gift preview panel parts: close trigger, reward item transform, and the scroll view and grid.
 */
using UnityEngine;

public class V_GiftPreview : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public Transform RewardItem;
	public UIScrollView ScrollView;
	public UIGrid Grid;
}
