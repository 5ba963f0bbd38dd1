/*
 * Plain component holding Inspector-assigned references for a general screen: button triggers,
 * stat and count labels, and grids with item templates and scroll views for generals, goods and
 * level bonuses. It also holds tweens and transforms used for visual effects. It has no methods,
 * so other code reads and writes these fields.
 */
using UnityEngine;

public class V_FamousGeneral : MonoBehaviour 
{
	//名将堂
	public MVCEventTrigger GeneralAchi;
	public MVCEventTrigger GeneralList;
	public Transform Showopen;
	public UILabel PlusGeneralName;
	public UILabel GeneralName;
	public UILabel GeneralStarNum;
	public Transform GeneralItem;
	public UIGrid GeneralGrid;
	public UIScrollView ScrollView;
	public UICenterOnChild CenterOnChild;
	public UISlider Slider;
	public UILabel ExpPercent;
	public UIGrid GoodsGrid;
	public Transform GoodsItem;
	public UIGrid LevelPlusGrid;
	public Transform PlusItem;
	public UIScrollView GoodsScrollView;
	public MVCEventTrigger OneKeyFavor;
	public UILabel FightPoint;
	public UILabel Endurance;
	public UILabel Silver;
	public UILabel Coin;
	public UILabel LevelupPercent;
	public UIScrollView LevelPlusScrollView;
	public TweenPosition Tp;
	public Transform Effect;
	public UISprite FlyKuang;
	public TweenPosition EffectStar;
	public Transform MoveTarget;
	public Transform LevelPlusEffect;
	public Transform HintT;
	public SquadHeroBgDragOn[] DragOn;
	public UISprite[] SeniorHeroBg;
	public UISprite[] LowHeroBg;
	public Transform NoneObj;
}
