/*
 * Scene references for the mystical people panel. The model switches between PreviewPanel and
 * HasOpenPanel, fills PreviewGrid or Grid from the PreviewItem or Item prefabs, and creates
 * TipPanel and RewardMC for dialogs and rewards.
 */
using UnityEngine;

public class V_MysticalPeople : ViewBase {
	public Transform TipPanel;

	public Transform PreviewPanel;
	public Transform HasOpenPanel;

	////////没开启的情况///////////
	public MVCEventTrigger BuyForeverBtn;
	public MVCEventTrigger RefreshBtn;
	public Transform RewardMC;

	public Transform PreviewItem;
	public UIScrollView PreviewScrollView;
	public UIGrid PreviewGrid;
	public UILabel PreviewJadesoul;
	public MVCEventTrigger PreviewBuyForeverBtn;
	/// ///////////开启的情况///////
	public Transform OpenLeftTimePanel;

	public UILabel OpenLeftTime;
	public UILabel OpenRefreshTime;
	public UILabel OpenJadesoul;

	public Transform Item;
	public UIScrollView ScrollView;
	public UIGrid Grid;
}
