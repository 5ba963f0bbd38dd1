/*
 * Holds scene references for an announcement list: scroll area, item template, scroll view and
 * enter button.
 */
using UnityEngine;
public class V_Announce : MonoBehaviour
{
	public Transform ScrollView;
	public Transform Item;
	public MVCEventTrigger EntergameBtn;
	public UIScrollView scro;
}
