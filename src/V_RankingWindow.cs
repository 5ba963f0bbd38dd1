/*
 * Holds the ranking panel's widgets: the close button, header labels, tab buttons, the scroll grid
 * and one row prefab per ranking kind.
 */
using UnityEngine;

public class V_RankingWindow : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	
	public UILabel Rankinglabel;
	public UILabel Ranking;
	public UILabel OwnLabel;
	public UILabel OwnTip;
	
	public GameObject StarObj;
	
	public MVCEventTrigger[] TabBtns;
	
	public UIScrollView ScrollView;
	public UIGrid Grid;
	
	/// <summary>
	/// M_RankingWindow instantiates one of these prefabs per entry, depending on which response
	/// arrived.
	/// </summary>
	public UnityEngine.Transform GuildRankItem;
	public UnityEngine.Transform CopyRankItem;
	public UnityEngine.Transform TowerRankItem;
	public UnityEngine.Transform ContestRankItem;
}
