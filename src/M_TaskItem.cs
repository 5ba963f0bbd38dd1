/*
 * Shows one daily task row and opens the matching game screen when its go button is pressed.
 * setInfo fills the row from the server entry and the sg_dailytask table, then chooses between the
 * go button and the finished marker. init binds the button and subscribes to Php_16_3, and Destroy
 * removes that subscription. on_goBtn_click chooses its target from dailytask_id.
 */
using UnityEngine;
using System.Text;
using SimpleJSON;
using System;
public class M_TaskItem : ModelBase {
    public V_TaskItem Viewer;
    public C_TaskItem Controler;
    public int dailytask_id;//每日任务的ID
    public string id;//玩家任务ID
    public string status;//任务状态
    /// <summary>
    /// countPro comes from the table's complete column and stays 0 if no row matches.
    /// </summary>
    public int countPro;//最大进度
    public int curPro;//当前进度
    public void init()
    {
        Viewer.goBtn.onClick.Add(new EventDelegate(this, "on_goBtn_click", new EventData(this, null)));

        EventCenter.instance().asyn_add(this, "Php_16_3");
    }
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_16_3");
    }
    //跳转按钮
    public void on_goBtn_click(EventData e)
    {
        // Each id opens one screen. Ids 3, 4, 6 to 9, 11 and 13 first check their _root.Modules
        // flag, show the maintenance tip and stop when it is false, and then also need
        // checkSystemOpen to pass. Ids 10 and 12 check only the flag, and ids 1, 2 and 5 check
        // neither. Any other id does nothing.
        if (dailytask_id == 11)
        {
            if (!_root.Modules["star"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.FamousGeneral))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["FamousGeneral"]);
            }
        }
        else if (dailytask_id == 12)
        {
            if (!_root.Modules["equip"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            BagParam.bagType = 1;
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["EquipBag"]);
        }
        else if (dailytask_id == 13)
        {
            if (!_root.Modules["team"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.Army))
            {
                // AsInt yields 0 when team_id is missing. A positive id opens Guild; otherwise
                // GuildCreate opens, and its model is fetched after adding and tagged with 1.
                int id = _root.UserInfo["team_id"].AsInt;
                if (0 < id)
                {
                    _root.MVCManagerInc.add_control_json(_root.MVCConfig["Guild"]);
                }
                else
                {
                    _root.MVCManagerInc.add_control_json(_root.MVCConfig["GuildCreate"]);
                    (_root.MVCManagerInc.get_model("C_GuildCreate") as M_GuildCreate).setTag(1);
                }
            }
        }
        else if (dailytask_id == 1)
        {
            // The model is looked up right after add_control_json, so the screen must exist by
            // then. Ids 1 and 5 open the same duplicate model on tabs 0 and 2.
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["DuplicateOther"]);
            (_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).setInitSelectTab(0);
        }
        else if (dailytask_id == 2)
        {
            // The extra false argument is also passed for id 5; the other ids use the default.
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["Duplicate"],false);
        }
        else if (dailytask_id == 3)
        {
            if (!_root.Modules["snatch"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.RobTreasure))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["Treasure"]);
            }
        }
        else if (dailytask_id == 4)
        {
            if (!_root.Modules["arena"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.Arena))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["Arena"]);
            }
        }
        else if (dailytask_id == 5)
        {
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["DuplicateOther"],false);
            (_root.MVCManagerInc.get_model("C_Duplicate") as M_Duplicate).setInitSelectTab(2);
        }
        else if (dailytask_id == 6)
        {
            if (!_root.Modules["aster"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.Astral))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["Astrology"]);
            }
        }
        else if (dailytask_id == 7)
        {
            if (!_root.Modules["fightsoul"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.WarSoul))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["HunterSoul"]);
            }
        }
        else if (dailytask_id == 8)
        {
            if (!_root.Modules["tower"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.PracticeTower))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["TrialTower"]);
            }
        }
        else if (dailytask_id == 9)
        {
            if (!_root.Modules["bossfight"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.BossFight))
            {
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["BossFight"]);
            }
        }
        else if (dailytask_id == 10)
        {
            if (!_root.Modules["friend"].AsBool)
            {
                SceneConfig.instance().show_systemTips("功能维护，敬请期待！");
                return;
            }

            _root.MVCManagerInc.add_control_json(_root.MVCConfig["Friend"]);
        }
    }
    public void setInfo(JSONNode info, int i)
    {
        // int.Parse throws if dailytask_id is not integer text.
        dailytask_id = int.Parse((string)info["dailytask_id"]);
        curPro = info["count"].AsInt;
        string sql = "SELECT * FROM sg_dailytask WHERE id IN (" + dailytask_id + ") ";
        SQLiteQuery se = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        
       
        // If several rows came back, the last one would win. With none, the labels keep their
        // prefab text and countPro stays 0.
        while(se.Step())
        {
            Viewer.Rank.text = se.GetString("name");
            Viewer.Map.spriteName = se.GetString("icon");
            Viewer.getScore.text = se.GetInteger("score") + "";
            Viewer.Infomation.text = se.GetString("intro");
            countPro = se.GetInteger("complete");
            // A count of 3 with complete 5 shows 进度：3/5.
            Viewer.Progress.text = "进度：" + curPro + "/" + countPro;
        }
        id = (string)info["id"];
        status = (string)info["status"];
        // Only inprogress and finished change visibility; any other status leaves both objects as
        // they are in the prefab.
        if (status == "inprogress")
        {
            Viewer.goBtn.active = true;
            Viewer.Finish.active = false;
        }
        else if (status == "finished")
        {
            Viewer.Finish.active = true;
            Viewer.goBtn.active = false;
        }
    }
}
