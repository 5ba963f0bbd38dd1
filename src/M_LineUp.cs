/*
 * Lineup model: it fills the slots with draggable hero cards from the user's site array and reads
 * the slots back on close. If the arrangement changed, it sends a 18-9 request and waits for
 * Php_18_9 to store the server's site and close. Otherwise it closes at once. Destroy must run to
 * remove the Php_18_9 listener.
 */
using UnityEngine;
using SimpleJSON;

public class M_LineUp : ModelBase
{

    public V_LineUp Viewer;
    public C_LineUp Controler;

    public M_LineUp()
    {

    }

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_Close_click", new EventData(this, "Close")));
        EventCenter.instance().asyn_add(this, "Php_18_9");
        initData();
    }

    void Php_18_9(EventData _v)
    {
        // Code 0 is success; the control is removed on either outcome.
        int _code = (_v.Data as JSONNode)["code"].AsInt;
        if (_code == 0)
        {
            JSONNode content = (_v.Data as JSONNode)["content"];
            _root.UserInfo["site"] = content["userinfo"]["site"];
            SceneConfig.instance().show_systemTips("换阵成功！");
        }
        else
        {
            SceneConfig.instance().show_systemTips("换阵失败，请检查程序！");
        }
        _root.MVCManagerInc.del_control("C_LineUp");
    }

    void on_Close_click(EventData e)
    {
        JSONArray newSite = new JSONArray();
        JSONArray oldSite = _root.UserInfo["site"].AsArray;
        bool isDif = false;
        for (int i = 0; i < 6; i++)
        {
            // The card is expected as a slot's second child, so a slot with only one child counts
            // as empty and becomes "0".
            if (Viewer.HeroLineupObj[i].childCount > 1)
            {
                newSite[i] = Viewer.HeroLineupObj[i].GetChild(1).name;
            }
            else
            {
                newSite[i] = "0";
            }
            // Compares string forms; a single differing slot is enough to send.
            if(oldSite[i].ToString() != newSite[i].ToString())
            {
                isDif = true;
            }
        }

        if (isDif)
        {
            JSONNode outData = new JSONClass();
            outData["code"] = "18-9";
            outData["data"] = new JSONClass();
            outData["data"]["site"] = newSite;
            _root.NetProxyInc.send_to_socket_php(outData);
        }
        else
        {
            _root.MVCManagerInc.del_control("C_LineUp");
        }
    }


    void initData()
    {
        JSONArray sites = _root.UserInfo["site"].AsArray;
        for(int i = 0; i < 6; i++)
        {
            // A zero id means an empty slot. The card is named with the id so on_Close_click can
            // read it back.
            if(sites[i].AsInt != 0)
            {
                Transform _intem = Instantiate(Viewer.LineupDragItem) as Transform;
                _intem.parent = Viewer.HeroLineupObj[i];
                _intem.name = sites[i];
                _intem.localScale = Vector3.one;
                _intem.localPosition = Vector3.zero;

                LineupDrop item = _intem.GetComponent<LineupDrop>();
                item.SetParentPanel(Viewer.DragParentPanel, _root);
                item.initData(_root.heroService.getLineupHeroBySampleId(sites[i]));
            }
        }
    }

    public void setCopyBg()
    {
        Viewer.SquadBg.SetActive(false);
        Viewer.Bg.height = 670;
        Viewer.CopyBg.SetActive(true);
    }

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_18_9");
        SceneConfig.instance().ReleaseTexture();
    }
}
