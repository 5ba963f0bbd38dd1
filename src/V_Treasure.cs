/*
 * Holds the inspector-assigned widgets of the treasure screen: currency labels, the back,
 * avoid-war and combine buttons, tab buttons with their labels and sprites, the icon and content
 * scroll grids, and the mount points for sub-panels.
 */
using UnityEngine;

public class V_Treasure : MonoBehaviour
{
	public UILabel Power;
	public UILabel Copper;
	public UILabel Gold;
	
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger AvoidWarBtn;
	public MVCEventTrigger CombineBtn;
	
	public MVCEventTrigger[] TabBtns;
	public UILabel[] TabLabels;
	public UISprite[] TabSprites;
	
	public UIScrollView IconScroll;
	public UIScrollView ContentScroll;
	public UIGrid IconGrid;
	public UIGrid ContentGrid;
	
	public Transform SelectEffect;
	public UICenterOnChild CenterOnChild;

	public Transform PieceInfoParentMc;//用于挂碎片详情界面的挂载点
	public UILabel FreeTime;
	
	public UILabel PropNum;
	
	public GameObject EffectObj;///动画
	
	public Transform IconMC;
	public Transform TreasureMC;
	public Transform PieceInfoMC;
	public Transform AvoidWarMC;
}
