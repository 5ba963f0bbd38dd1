/*
 * Runs the daily task screen. init binds the buttons, subscribes to the two server replies, then
 * requests the task list with code 16-1. Each 16-1 reply rebuilds the task rows, stores the status
 * and id of the three score boxes, and scales the progress bar by the current score. Clicking a
 * box sets k, the shared index of the selected box, and opens its reward popup. The claim button
 * sends 16-2 for Dailyscore_id[k] only when isClick allows it. A 16-2 reply shows the items for
 * the same k and requests 16-1 again, so statuses and score refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using SimpleJSON;
using System;
public class M_Task : ModelBase {
    public V_Task Viewer;
    public C_Task Controler;
    /// <summary>
    /// status and Dailyscore_id hold one entry per score box. SetListScore fills them from the 16-1
    /// reply; the box handlers and DailyReward read them.
    /// </summary>
    public string[] status = new string[3];
    public string[] Dailyscore_id = new string[3];
  
    /// <summary>
    /// Row controllers currently on screen; cleanControls destroys and empties them before each
    /// rebuild.
    /// </summary>
    public List<C_TaskItem> TasklList;
    /// <summary>
    /// isClick records whether the selected box can be claimed. The box handlers set it, and
    /// on_RewardBtn_click checks it before sending 16-2.
    /// </summary>
    public bool isClick = false;
    /// <summary>
    /// k is the index of the box clicked last. DailyReward and Php_16_2 both read it, so a box
    /// click must come before any claim.
    /// </summary>
    public int k;
    public int currentScore;
    public float _length;

	/// <summary>
	/// iconList holds the icons of the claim popup and iconList2 those of the success popup; each
	/// is emptied before it is refilled.
	/// </summary>
	public List<C_CommonIcon> iconList;
	public List<C_CommonIcon> iconList2;
    public void init()
    {
        TasklList = new List<C_TaskItem>();
		iconList=new List<C_CommonIcon>();
		iconList2=new List<C_CommonIcon>();
        // Handlers are bound by method name, so renaming an on_..._click method unbinds its button
        // without a compile error.
        Viewer.ExitBtn.onClick.Add(new EventDelegate(this, "on_ExitBtn_click", new EventData(this, null)));

        // Each box button carries its index i in the EventData, which the handler casts back to
        // int. BoxBtn and RewardBoxtn each need at least three entries.
        for (int i = 0; i < 3; i++)
        {
            Viewer.BoxBtn[i].onClick.Add(new EventDelegate(this, "on_BoxBtn_click", new EventData(this, null, i)));
        }
        for (int i = 0; i < 3; i++)
        {
            Viewer.RewardBoxtn[i].onClick.Add(new EventDelegate(this, "on_RewardBoxtn_click", new EventData(this, null, i)));
        }
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.RewardBtn.onClick.Add(new EventDelegate(this, "on_RewardBtn_click", new EventData(this, null)));
        Viewer.certainBtn.onClick.Add(new EventDelegate(this, "on_certainBtn_click", new EventData(this, null)));
        Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_closeBtn_click", new EventData(this, null)));



        // Subscriptions are made before the first request is sent, and Destroy removes the same
        // two names.
        EventCenter.instance().asyn_add(this, "Php_16_1");
        EventCenter.instance().asyn_add(this, "Php_16_2");

        TaskItem();
    }
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_16_1");
        EventCenter.instance().remove(this, "Php_16_2");

    }
    public void TaskItem()
    {
        
        // The reply arrives in Php_16_1, which rebuilds the whole screen from it.
        JSONNode node = new JSONClass();
        node["code"] = "16-1";

        node["data"] = "";

        _root.NetProxyInc.send_to_socket_php(node, true);
    }
    public void DailyReward()
    {
        JSONNode node = new JSONClass();
        node["code"] = "16-2";

        node["data"] = new JSONClass();
        // Uses the id of box k, so it depends on a box handler having run first.
        node["data"]["dailyscore_id"] = Dailyscore_id[k].ToString();

        _root.NetProxyInc.send_to_socket_php(node, true);
    }
    /*添加任务*/
    public void Php_16_1(EventData e)
    {
        // Expects content to hold dailytasklist, dailyscorelist and dailytaskscore.
        JSONArray ListData = (e.Data as JSONNode)["content"]["dailytasklist"] as JSONArray;

        JSONArray sss = (e.Data as JSONNode)["content"]["dailyscorelist"] as JSONArray;

        initList(ListData);

        SetListScore(sss);
        currentScore = (e.Data as JSONNode)["content"]["dailytaskscore"].AsInt;
        Viewer.CurScore.text = currentScore + "/";
        // The bar's x scale is the score divided by 100, matching the highest box threshold: a
        // score of 45 gives 0.45, and 100 fills the bar.
        _length = currentScore / 100f;
        Viewer.Bar.transform.localScale = new Vector3(_length, 1, 1);
    }

    public void Php_16_1_error(EventData e)
    {

    }
    public void Php_16_2(EventData e) {
        JSONNode data = (e.Data as JSONNode)["content"];
        // With empty content the screen stays as it is: no popup and no refresh.
        if (data == "null") {
          return;
        }
        JSONNode rewards = data["rewards"];
        RewardData rd = new RewardData();
        rd.init(_root, rewards);
		// Fills the success popup with the items of box k, the box that was just claimed.
		rewardItemInit2(k);
        Viewer.RewardObj2.SetActive(true);
        // Requests 16-1 again so the rows, box statuses and score reflect the claim.
        TaskItem();
        }
    public void Php_16_2_error(EventData e) { }
    /*领取奖励时判断每个奖励的状态*/
    public void SetListScore(JSONArray ListScore)
    {
        // Reads exactly the first three entries, so the list needs at least three.
        status[0] = ListScore[0]["status"];
        status[1] = ListScore[1]["status"];
        status[2] = ListScore[2]["status"];

        Dailyscore_id[0] = ListScore[0]["dailyscore_id"];
        Dailyscore_id[1] = ListScore[1]["dailyscore_id"];
        Dailyscore_id[2] = ListScore[2]["dailyscore_id"];

        // For each box the highlighted sprite shows only for "completed"; any other status shows
        // the normal sprite.
        if (status[0] == "completed")
        {
            Viewer.Box_n_1.active = false;
            Viewer.Box_h_1.active = true;
        }
        else
        {
            Viewer.Box_n_1.active = true;
            Viewer.Box_h_1.active = false;
        }
        if (status[1] == "completed")
        {
            Viewer.Box_n_2.active = false;
            Viewer.Box_h_2.active = true;
        }
        else
        {
            Viewer.Box_n_2.active = true;
            Viewer.Box_h_2.active = false;
        }
        if (status[2] == "completed")
        {
            Viewer.Box_n_3.active = false;
            Viewer.Box_h_3.active = true;
        }
        else
        {
            Viewer.Box_n_3.active = true;
            Viewer.Box_h_3.active = false;
        }
    }
    public void initList(JSONArray listData)
    {
        {
            // Old rows are destroyed first, so every reply replaces the list instead of appending
            // to it.
            cleanControls();
            for (int i = 0, count = listData.Count; i < count; ++i)
            {
                JSONNode temp = listData[i];
               
                Transform box = Instantiate(Viewer.TaskItem) as Transform;
               
                box.parent = Viewer.ScrollView.transform;
                // Rows stack downward 160 units apart: row 0 sits at y 0 and row 2 at y -320.
                box.localPosition = new Vector3(0 ,(-i * 160) , 0);
                box.localScale = new Vector3(1, 1, 1);
                C_TaskItem item = new C_TaskItem();
                // The row's view is the clone just made, while its model is parented under this
                // object.
                item.Build(box.gameObject, transform);
                item.Modeler.setInfo(temp, i);
                TasklList.Add(item);
            }
        }
    }
    private void cleanControls()
    {
        {
            for (int i = 0; i < TasklList.Count; i++)
            {
               ControlBase item = TasklList[i];
                // A row's Destroy drops its Php_16_3 subscription before the base cleanup.
                item.Destroy();
            }
            TasklList.Clear();
        }
    }

    /*关闭任务界面*/
    public void on_ExitBtn_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_Task");
    }
    /*点开奖励*/
    public void on_BoxBtn_click(EventData e)
    {
        // Only the pass whose i equals the clicked index does any work.
        for (int i = 0; i < 3; i++)
        {
            if (i == (int)e.Data)
            {
                k = i;
                UIButton button = Viewer.RewardBtn.transform.GetComponent("UIButton") as UIButton;
                // completed means claimable, so the button is full colour, enabled and isClick is
                // true. finished shows the claimed label (已领取). inprogress keeps the claim text
                // but disables the button. Any other status leaves the button's look and isClick
                // as they were.
                if (status[i] == "completed")
                {
                    Viewer.RewardBtn_sprite.color = new Color(1f, 1f, 1f);
                    Viewer.label.color = new Color(1f, 1f, 1f);
                    Viewer.label.effectColor = new Color(112.0f / 255, 28.0f / 255, 5.0f / 255);
                    button.enabled = true;
                    isClick = true;
                    Viewer.comStatu.text = "领取奖励";
                }
                else if (status[i] == "finished")
                {
                    Viewer.RewardBtn_sprite.color = new Color(0, 0, 1f);
                    Viewer.label.color = new Color(0.5f, 0.5f, 0.5f);
                    Viewer.label.effectColor = new Color(0, 0, 0);
                    button.enabled = false;
                    isClick = false;
                    Viewer.comStatu.text = "已领取";
                }
                else if (status[i] == "inprogress")
                {
                    Viewer.RewardBtn_sprite.color = new Color(0, 0, 1f);
                    Viewer.label.color = new Color(0.5f, 0.5f, 0.5f);
                    Viewer.label.effectColor = new Color(0, 0, 0);
                    button.enabled = false;
                    isClick = false;
                    Viewer.comStatu.text = "领取奖励";
                }
                // Index 0 maps to a 30-point requirement, 1 to 60 and any other to 100; each then
                // loads that box's items.
                if (i == 0)
                {
                    Viewer.NeedIntegral.text = "达到30积分可以领取";
                    rewardItemInit(i);
                }
                else if (i == 1)
                {
                    Viewer.NeedIntegral.text = "达到60积分可以领取";
                    rewardItemInit(i);
                }
                else
                {
                    Viewer.NeedIntegral.text = "达到100积分可以领取";
                    rewardItemInit(i);
                }
            }
        }
        // The popup opens even for an index outside 0 to 2, in which case nothing in the loop ran.
        Viewer.RewardObj.active = true;
    }
    /*进度条上箱子*/
    public void on_RewardBoxtn_click(EventData e)
    {
        // Behaves like on_BoxBtn_click for the boxes on the progress bar, so a change to one
        // handler belongs in both.
        for (int i = 0; i < 3; i++)
        {
            if (i == (int)e.Data)
            {
                k = i;
                UIButton button = Viewer.RewardBtn.transform.GetComponent("UIButton") as UIButton;
                if (status[i] == "completed")
                {
                    Viewer.RewardBtn_sprite.color = new Color(1f, 1f, 1f);
                    Viewer.label.color = new Color(1f, 1f, 1f);
                    Viewer.label.effectColor = new Color(112.0f / 255, 28.0f / 255, 5.0f / 255);
                    button.enabled = true;
                    isClick = true;
                    Viewer.comStatu.text = "领取奖励";
                }
                else if (status[i] == "finished")
                {
                    Viewer.RewardBtn_sprite.color = new Color(0, 0, 1f);
                    Viewer.label.color = new Color(0.5f, 0.5f, 0.5f);
                    Viewer.label.effectColor = new Color(0, 0, 0);
                    button.enabled = false;
                    isClick = false;
                    Viewer.comStatu.text = "已领取";
                }
                else if (status[i] == "inprogress")
                {
                    Viewer.RewardBtn_sprite.color = new Color(0, 0, 1f);
                    Viewer.label.color = new Color(0.5f, 0.5f, 0.5f);
                    Viewer.label.effectColor = new Color(0, 0, 0);
                    button.enabled = false;
                    isClick = false;
                    Viewer.comStatu.text = "领取奖励";
                }
                if (i == 0)
                {
                    Viewer.NeedIntegral.text = "达到30积分可以领取";
                    rewardItemInit(i);
                }
                else if (i == 1)
                {
                    Viewer.NeedIntegral.text = "达到60积分可以领取";
                    rewardItemInit(i);
                }
                else
                {
                    Viewer.NeedIntegral.text = "达到100积分可以领取";
                    rewardItemInit(i);
                }
            }
        }
        Viewer.RewardObj.active = true;
    }
    /*在奖励界面领取奖励*/
    public void on_RewardBtn_click(EventData e)
    {
        // Claims only when the selected box was completed. The popup closes at once, and the
        // result appears later through Php_16_2.
        if (isClick)
        {
            DailyReward();

            Viewer.RewardObj.active = false;
        }
    }
    /// <summary>
    /// certainBtn and closeBtn both only hide the success popup.
    /// </summary>
    public void on_certainBtn_click(EventData e)
    {
        Viewer.RewardObj2.SetActive(false);
    }
    public void on_closeBtn_click(EventData e)
    {
        Viewer.RewardObj2.SetActive(false);
    }
    /*关闭奖励界面*/
    public void on_CloseBtn_click(EventData e)
    {
        // Hides the claim popup without claiming; k and isClick keep their values.
        Viewer.RewardObj.active = false;
    }
    public void rewardItemInit(int i)
    {
       cleanCommonIcon();
        SQLiteQuery sr = null;
        string atr = null;
        // Box index i maps to table row id i + 1, so box 0 reads id 1.
        string sql = "SELECT * FROM sg_dailyscore WHERE id = " + (int)(i + 1);
        sr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
       if( sr.Step())
       {
           // dailyscorerewards is a comma-separated list; each part becomes one icon.
           atr = sr.GetString("dailyscorerewards");
       }
      
        // ","[0] is the comma character, which picks the Split overload that takes a char.
        string[] _id = atr.Split(","[0]);
        if (_id.Length <= 0) {
          return;
        }
        for (int j = 0; j < _id.Length; j++)
        {
          Transform item = Instantiate(Viewer.item) as Transform;
          Transform parent_item = Viewer.parentItem.transform;
          item.parent = parent_item;
          // Icons start at x -178 and sit 136 units apart, so the third icon lands at x 94.
          item.localPosition = new Vector3(-178 + 136 * j, 0, 0);
          item.localScale = Vector3.one;
          C_CommonIcon icon = new C_CommonIcon();
          // Each icon's model goes under this object, while its view is the clone just placed.
          icon.Build(item.gameObject, transform);
          icon.Modeler.setRewardInfo(_id[j]);
		  iconList.Add(icon);
        }
    }
	public void rewardItemInit2(int i)
	{
	    // Mirrors rewardItemInit for the success popup, using Item, ItemIcon and iconList2.
	    cleanCommonIcon2();
		SQLiteQuery sr = null;
		string atr = null;
		string sql = "SELECT * FROM sg_dailyscore WHERE id = " + (int)(i + 1);
		sr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		if( sr.Step())
		{
			atr = sr.GetString("dailyscorerewards");
		}
		
		string[] _id = atr.Split(","[0]);
		if (_id.Length <= 0) {
			return;
		}
		for (int j = 0; j < _id.Length; j++)
		{
			Transform item = Instantiate(Viewer.Item) as Transform;
			Transform parent_item = Viewer.ItemIcon.transform;
			item.parent = parent_item;
			item.localPosition = new Vector3(-178 + 136 * j, 0, 0);
			item.localScale = Vector3.one;
			C_CommonIcon icon = new C_CommonIcon();
			icon.Build(item.gameObject, transform);
			icon.Modeler.setRewardInfo(_id[j]);
			iconList2.Add(icon);
		}
	}
    /*领取奖励里的物品*/
	private void cleanCommonIcon()
	{
		// Destroys each icon's controller, then empties the list so the next fill starts from
		// none.
		for (int i = 0; i < iconList.Count; i++)
		{
			ControlBase item = iconList[i];
			item.Destroy();
		}
		iconList.Clear();
	}
	private void cleanCommonIcon2()
	{
		for (int i = 0; i < iconList2.Count; i++)
		{
			ControlBase item = iconList2[i];
			item.Destroy();
		}
		iconList2.Clear();
	}
}
