/*
 * Invite-code model: it wires the confirm button and passes a non-empty code to the root's
 * http_request send, while an empty box only shows a tip.
 */
using UnityEngine;
using Mono.Data.SqliteClient;
using SimpleJSON;

public class M_InviteCode : ModelBase
{
    public V_InviteCode Viewer;
    public C_InviteCode Controler;

    public M_InviteCode()
    {

    }

    public void init()
    {
        Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_ConfirmBtn_Click", new EventData(this, null)));
    }

    /// <summary>
    /// 点击提交按钮
    /// </summary>
    /// <param name="e"></param>
    public void on_ConfirmBtn_Click(EventData e)
    {
        // Only the empty string is rejected; whitespace passes.
        if (Viewer.InputCode.value == string.Empty)
        {
            SceneConfig.instance().show_systemTips("请输入邀请码");
            return;
        }
        _root.send("http_request", Viewer.InputCode.value);
    }
}
