/*
 * Holds the scene references that M_Destiny reads and writes; it has no logic, and as public
 * MonoBehaviour fields their values come from the serialized scene or prefab.
 */
using UnityEngine;

public class V_Destiny : MonoBehaviour{
	public UILabel FbStarNum;
	public MVCEventTrigger ReturnBtn;


	//左
	public UILabel NeededStar;
	public UILabel NeededCopper;
	

	/// <summary>
	/// Three slots indexed by i+add in setMiddleInfo: slot 0 for a one-bonus destiny, slots 1 and 2
	/// for a two-bonus one.
	/// </summary>
	public UILabel[] PlusTypes;
	public UILabel[] PlusNums;
	
	public Transform[] plus;
	
	
	//天命下拉框
	public Transform  DestinyLeft;
	public UILabel DestinyLeftName;
	public Transform  DestinyMiddle;
	public UILabel DestinyMiddleName;
	public Transform  DestinyRight;
	public UILabel DestinyRightName;
	
	//底部加成
	public UILabel Tongshuai;
	public UILabel Wuli;
	public UILabel Zhili;
	public UILabel Attack;
	public UILabel PhysicalArmor;
	public UILabel Life;
	public UILabel MagicArmor;
	
	//顶部基本信息
	public UILabel Level;
	public UILabel Name;
	public UILabel VipLevel;
	public UILabel Copper;
	public UILabel Coin;
	
	//点击天命按钮
	public MVCEventTrigger DestinyLeftClick;
	public MVCEventTrigger DestinyMiddleClick;
	public MVCEventTrigger DestinyRightClick;
	
	//可升级
	public Transform[]  DestinyUpgrade;
	
	//升阶数
	public UILabel[]  NeededDestinyNum;

	public UITexture PlayerPic;
	
	
	//点亮时天命效果
	public Transform AnimateT;
	public Animator Anima;
	public Transform LeftDestinyT;
	public Transform MiddleDestinyT;
	public Transform RightDestinyT;
	public UILabel LeftDestinyName;
	public UILabel MiddleDestinyName;
	public UILabel RightDestinyName;
	public UILabel Text;
	public Transform PikapikaT;
	public Transform StarT;
}
