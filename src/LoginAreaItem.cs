/*
 * One server-area entry in the login list. It shows the area's name, a status tag and a has-role
 * marker from a JSON node, and on click it sends that node to the C_Login control's setLastLogin.
 */
using UnityEngine;
using SimpleJSON;

public class LoginAreaItem : MonoBehaviour
{

    public MVCEventTrigger BgBtn;
    public UILabel AreaName;
    public UILabel AreaTag;
    public GameObject RoleTag;
    private MainCore _root;
    private JSONNode areaData;

    public LoginAreaItem()
    {
        _root = SceneConfig.instance()._root;
    }

    public void setInfo(JSONNode info)
    {
        areaData = info;
        AreaName.text = areaData["name"];
        // A status of new or hot styles the tag, hidden hides the whole entry, and any other value
        // hides only the tag.
        string _flags = areaData["status"];
        if (_flags == "new")
        {
            AreaTag.text = "New";
            AreaTag.color = Color.yellow;
            AreaTag.effectColor = new Color(0.68235296f, 0.0f, 0.5254902f);
        }
        else if (_flags == "hot")
        {
            AreaTag.text = "hot!";
            AreaTag.color = Color.red;
            AreaTag.effectColor = Color.white;
        }
        else if (_flags == "hidden")
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            AreaTag.gameObject.SetActive(false);
        }

        // RoleTag is only switched on here, never off.
        if (areaData["hasrole"].AsBool)
        {
            RoleTag.SetActive(true);
        }

        BgBtn.onClick.Add(new EventDelegate(this, "on_AreaBt_click", new EventData(this, null)));
    }

    public void on_AreaBt_click(EventData e)
    {
        _root.MVCManagerInc.send("C_Login", "setLastLogin", areaData);
    }
}
