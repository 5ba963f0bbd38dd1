/*
 * Fills one trial reward cell; init must run first because setInfo uses _root for the name colour.
 */
using SimpleJSON;
using UnityEngine;

public class TrialRewardItemChild : MonoBehaviour {
    public UILabel name;
    public UISprite icon;
    public UILabel num;
    public UISprite iconBorder;
    public MVCEventTrigger iconBtn;
    private MainCore _root;
    private int stars;

    public void init() {
        _root = SceneConfig.instance()._root;
    }

    /// <summary>
    /// A count of "1" is hidden. Borders use props_2 below 3 stars and props_ plus the stars
    /// otherwise, e.g. 4 gives props_4.
    /// </summary>
    public void setInfo(string _name, string _num, string _icon, int _stars) {
        stars = _stars;
        if (_num=="1") {
            num.text = string.Empty;
        } else {
            num.text = _num;
        }
        name.text = _root.getTextColorByStars(stars) + _name;
        icon.spriteName = _icon;
        iconBorder.spriteName = "props_" + (stars < 3 ? 2 : stars);
    }

    public void Destroy() {
        GameObject.DestroyImmediate(gameObject);
    }
}
