/*
 * Scene references for the hero change list: return button, template and parent.
 */
using UnityEngine;

public class V_ChangeHero : MonoBehaviour
{
	public MVCEventTrigger ReturnBtn;
	public Transform ItemObj;
	public Transform ItemGroup;
}
