/*
 * Widgets of a treasure plate: a texture icon, a name label and two mount transforms.
 */
using UnityEngine;

public class V_TreasurePlate : MonoBehaviour
{
	public UITexture Icon;
	
	public UILabel Name;
	
	public Transform IconMC;
	public Transform FlashMC;
}
