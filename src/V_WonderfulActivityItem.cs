/// <summary>
/// View of one activity button; its model sets Icon's sprite, listens on IconBtn, and toggles
/// SelectedState and RedDot.
/// </summary>
public class V_WonderfulActivityItem : ViewBase
{
	//----自动生成区域start----
	public UISprite Icon;
	public MVCEventTrigger IconBtn;
	public UnityEngine.GameObject SelectedState;
	public UnityEngine.GameObject RedDot;
	//----自动生成区域end----
}
