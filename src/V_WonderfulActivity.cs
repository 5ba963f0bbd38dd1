/// <summary>
/// View of the activity hub; M_WonderfulActivity clones Item into ScrollView once per open activity
/// and scrolls ScrollView to a returned selection.
/// </summary>
public class V_WonderfulActivity : ViewBase 
{
	public MVCEventTrigger MonthSignReward;
	public UnityEngine.Transform Item;
	public UIGrid Grid;
	public UIScrollView ScrollView;
	public UISprite SelectBorder;
}
