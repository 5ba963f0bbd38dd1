/*
 * View for one hero-fragment row, filled by M_GeneralsSoulItem, which shows MixupBtnObj and
 * UnableSignObj alternately.
 */
using UnityEngine;


public class V_GeneralsSoulItem : MonoBehaviour
{
    public UILabel Lv;
    public UILabel Name;
    public UILabel ProgressNum;
    public UISprite QuanlityIcon;
    public UISprite Icon;
    public UISprite Nation;
    public GameObject[] Stars;
    public GameObject UnableSignObj;
    public MVCEventTrigger IconBtn;
    public MVCEventTrigger MixupBtn;
    public GameObject MixupBtnObj;

}
