/*
 * Holds the single close trigger of the PK description panel.
 */
using UnityEngine;

public class V_PKDescription : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
}
