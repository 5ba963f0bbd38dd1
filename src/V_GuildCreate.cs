/*
 * Widget references for the guild list screen, with no logic.
 */
using UnityEngine;

/// <summary>
/// Guild list, search and creation screen.
/// </summary>
public class V_GuildCreate : MonoBehaviour {
	public MVCEventTrigger BackBtn;
	public MVCEventTrigger MoreBtn;
	public MVCEventTrigger SearchBtn;
	public MVCEventTrigger RankingBtn;
	public MVCEventTrigger CreateBtn;
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger GoldCreateBtn;
	public MVCEventTrigger CoinCreateBtn;
	public GameObject CreateObj;
	public UIInput GuildInputName;
	public UIInput SearchInput;
	public UIScrollView ScrollView;
	/// <summary>
	/// An NGUI UIWrapContent repositions a fixed set of child rows as ScrollView scrolls, so the
	/// same rows are reused as the list moves.
	/// </summary>
	public UIWrapContent Wrap;
	public Transform GuildCreateItem;
}
