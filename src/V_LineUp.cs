/*
 * Scene references for M_LineUp: close button, card prefab, lineup slot transforms, drag panel and
 * backgrounds.
 */
using UnityEngine;

public class V_LineUp : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public Transform LineupDragItem;
    public Transform[] HeroLineupObj;
    public Transform DragParentPanel;
    public UISprite Bg;
    public GameObject SquadBg;
    public GameObject CopyBg;

    public V_LineUp()
    {

    }
}
