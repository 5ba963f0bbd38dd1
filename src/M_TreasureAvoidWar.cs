using UnityEngine;

/// <summary>
/// Truce popup: a truce card or gold buys a time in which nobody can rob the player's pieces.
/// </summary>
public class M_TreasureAvoidWar : ModelBase
{
	public V_TreasureAvoidWar Viewer;
	public C_TreasureAvoidWar Controler;
	
	public M_Treasure parent;
	
	public void init()
	{
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this)));
		Viewer.AvoidWarCardBtn.onClick.Add(new EventDelegate(this, "on_buy_click", new EventData(this, null, 1)));
		Viewer.GoldBtn.onClick.Add(new EventDelegate(this, "on_buy_click", new EventData(this, null, 2)));
	}
	
	public void setInfo(int cardCount)
	{
		Viewer.PropNum.text = cardCount.ToString();
	}
	
	public void on_CloseBtn_click(EventData e)
	{
		Controler.ViewerGameObj.SetActive(false);
	}
	
	public void on_buy_click(EventData e)
	{
		parent.buyTruce((int)e.Data);
	}
}
