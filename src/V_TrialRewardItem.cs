/*
 * Holds a reward row's item template, grid and layer label.
 */
using UnityEngine;

public class V_TrialRewardItem : ViewBase {
    public Transform Item;
    public UIGrid Grid;
    public UILabel Layer;
}
