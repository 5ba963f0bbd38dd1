/*
 * Holds the label that M_SystemNotice scrolls notices across.
 */
using UnityEngine;

public class V_SystemNotice : MonoBehaviour {
	public UILabel FlyNoticeText;			// 飞动的公告
}
