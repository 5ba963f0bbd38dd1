/*
 * Holds inspector-assigned references for the strengthening choice list, its buttons and labels.
 */
using UnityEngine;
public class V_StrengthChoose:MonoBehaviour {
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger ConfirmBtn;
    public UIGrid Grid;
    public Transform HeroItem;
    public Transform GoodsItem;
    public UILabel SelectNum;
    public UILabel GetExp;
    public UILabel Title;
    public UILabel Des1;
}
