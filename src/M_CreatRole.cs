/*
 * Role-creation model: it picks a random starting gender, highlights and marks the selected
 * gender, and fills the nickname box with a random surname plus a given name drawn from name lists
 * in the local SQLite database. Changing gender or pressing the random button rerolls the name.
 * The create button sends the nickname for registration, with the gender stored in config.
 */
using System;
using System.Text;
using UnityEngine;
using Mono.Data.SqliteClient;
using SimpleJSON;

public class M_CreatRole : ModelBase
{
    public V_CreatRole Viewer;
    public C_CreatRole Controler;

    private int currentGender;
    private JSONArray surnameList;
    private JSONArray male_nameList;
    private JSONArray female_nameList;

    public M_CreatRole()
    {

    }

    public void init()
    {
        Viewer.RandomBtn.onClick.Add(new EventDelegate(this, "on_RandomBtn_click", new EventData(this, null)));
        Viewer.CreatBtn.onClick.Add(new EventDelegate(this, "on_CreatBtn_click", new EventData(this, null)));
        for (int i = 0; i < Viewer.GenderBtn.Length; i++)
        {
            Viewer.GenderBtn[i].onClick.Add(new EventDelegate(this, "on_GenderBtn_click", new EventData(this, null, i)));
        }
        // Range(0, 2) gives 0 or 1. setGender first disables the tween at currentGender, so
        // currentGender is seeded with the draw and the opposite value is selected; for example, a
        // draw of 0 disables tween 0 and selects gender 1.
        int _ranGender = UnityEngine.Random.Range(0, 2);
        currentGender = _ranGender;
        _ranGender = _ranGender == 0 ? 1 : 0;
        setGender(_ranGender);
    }

    // 点击创建角色
    public void on_CreatBtn_click(EventData e)
    {
        if (Viewer.NickName.value == string.Empty)
        {
            _root.log("用户名不能为空");
            return;
        }
        // Gender goes through config, because the register message carries only the nickname.
        _root.Config["Gender"] = currentGender.ToString();
        _root.send("register", Viewer.NickName.value);
    }

    // 点击性别选择按钮
    public void on_GenderBtn_click(EventData e)
    {
        int _ng = ((int)e.Data);
        // Clicking the current gender again does nothing, so the name is not rerolled.
        if (_ng != currentGender)
        {
            setGender(_ng);
        }
    }

    // 性别选择
    private void setGender(int nowselect)
    {
        Viewer.GenderTween[currentGender].enabled = false;
        currentGender = nowselect;
        Viewer.GenderTween[currentGender].enabled = true;
        // The marker follows the chosen button horizontally, at a fixed height of 242.
        Viewer.SelectRoleObj.localPosition = new Vector3(Viewer.GenderBtn[currentGender].gameObject.transform.localPosition.x, 242.0f, 0.0f);
        on_RandomBtn_click(null);
    }

    // 随机名字
    public void on_RandomBtn_click(EventData e)
    {
        // The name lists load lazily on the first roll.
        if (surnameList == null)
        {
            loadNameData();
        }
        string _randomName = getRandomValue(surnameList);
        // Gender 1 uses male_name; any other value uses female_name.
        if (currentGender == 1)
        {
            _randomName += getRandomValue(male_nameList);
        }
        else
        {
            _randomName += getRandomValue(female_nameList);
        }
        Viewer.NickName.value = _randomName;
    }

    private string getRandomValue(JSONArray datas)
    {
        int Count = datas.Count;
        // The upper bound is exclusive, so the index runs from 0 to Count - 1.
        int index = UnityEngine.Random.Range(0, Count);
        string result = datas[index];
        return result;
    }

    // 加载名字相关数据
    private void loadNameData()
    {
        String sql = "SELECT * FROM sg_createrolestring";
        SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        // Each row's id names a list and its value column holds a JSON array; rows with other ids
        // are ignored.
        while (qr.Step())
        {
            string _id = qr.GetString("id");
            if (_id == "surname")
            {
                surnameList = JSON.Parse(qr.GetString("value")) as JSONArray;
            }
            else if (_id == "male_name")
            {
                male_nameList = JSON.Parse(qr.GetString("value")) as JSONArray;
            }
            else if (_id == "female_name")
            {
                female_nameList = JSON.Parse(qr.GetString("value")) as JSONArray;
            }
        }
    }
}
