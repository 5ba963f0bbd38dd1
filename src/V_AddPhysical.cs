/*
 * Holds the eat button and the Chicken object, which M_AddPhysical shows or hides together.
 */
using UnityEngine;

public class V_AddPhysical : ViewBase
{
	public MVCEventTrigger EatingBtn;
	public GameObject Chicken;
}
