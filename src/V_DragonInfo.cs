/*
 * Only inspector-set public fields: the dragon detail panel's buttons, popups, labels and sprites.
 * No code here reads them, so other classes drive the panel.
 */
using UnityEngine;

/// <summary>
/// Detail panel of one flying dragon on the mineral map.
/// </summary>
public class V_DragonInfo : MonoBehaviour {
	public MVCEventTrigger closeBtn;
	/// <summary>
	/// The five buttons are separate fields rather than an array, so code that treats them as a set
	/// must name each one. button1Spr to button5Spr below follow the same pattern.
	/// </summary>
	public MVCEventTrigger button1;
	public MVCEventTrigger button2;
	public MVCEventTrigger button3;
	public MVCEventTrigger button4;
	public MVCEventTrigger button5;
	public MVCEventTrigger grabHelper;
	public MVCEventTrigger closeCede;
	public MVCEventTrigger certainCede;
	public MVCEventTrigger cancelCede;
	public GameObject promot;
	public GameObject grabWin;
	public GameObject owner;
	public GameObject assit;
	public GameObject des;
	public UILabel time;
	public UILabel styleFly;
	public UILabel title;
	public UILabel kind;
	public UILabel production;
	public UILabel occupier_name;
	public UILabel occupier_lev;
	public UILabel extend;
	public UILabel profit;
	public UILabel profit_time;
	public UILabel num;
	public UILabel label;
	public UILabel reminedNum;
	public UILabel[] helpers;
	public UISprite button1Spr;
	public UISprite button2Spr;
	public UISprite button3Spr;
	public UISprite button4Spr;
	public UISprite button5Spr;
	public UISprite chooseSpr;
	public UISprite kind1Spr;
	public UISprite kind2Spr;
	public UISprite kind3Spr;
	public Transform Item;
	public UIScrollView ScrollView;
}
