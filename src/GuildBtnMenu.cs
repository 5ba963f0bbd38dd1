/*
 * Holds the guild menu's close, manager, members, chat and dynamic buttons, with no logic of its
 * own.
 */
using UnityEngine;
using SimpleJSON;

public class GuildBtnMenu : MonoBehaviour 
{
	
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ManagerBtn;
	public MVCEventTrigger MembersBtn;
	public MVCEventTrigger ChatBtn;
	public MVCEventTrigger DynamicBtn;
	
}
