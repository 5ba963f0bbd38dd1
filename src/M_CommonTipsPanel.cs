/*
 * Sets up a notice for one of four situations and acts on its buttons according to that situation.
 * setState picks the type and lays out the buttons, and setTips and setUrl supply the text and
 * link. Confirm either opens the link, closes the panel, or closes it and switches the game state.
 */
using UnityEngine;

public class M_CommonTipsPanel : ModelBase {
	public V_CommonTipsPanel Viewer;
	public C_CommonTipsPanel Controler;
	
	/// <summary>
	/// Holds Upgrade, the enum's zero value, until setState is called.
	/// </summary>
	private PanelType paneltype;
	
	private string url;
	
	public enum PanelType
	{
		Upgrade,
		Maintain,
		Offine,
		LoginError
	}
	
	public void init ()
	{
		Viewer.ConfirmBtn.onClick.Add (new EventDelegate (this, "on_ConfirmBtn_Click", new EventData (this, null))); 
		Viewer.CancelBtn.onClick.Add (new EventDelegate (this, "on_CancelBtn_Click", new EventData (this, null)));
	}
	
	public void setState (PanelType type)
	{
		paneltype = type;
		setBtnLabel ();
	}
	
	public void setTips (string tips)
	{
		Viewer.Tips.text = tips;
	}
	
	public void setUrl (string _url)
	{
		url = _url;
	}
	
	public void on_ConfirmBtn_Click (EventData e)
	{
		switch (paneltype)
		{
		case PanelType.Upgrade:
		{
			// The panel stays open here, so the player can still press cancel to quit. url must
			// already have been set through setUrl.
			Application.OpenURL (url);
			break;
		}
		case PanelType.Maintain:
		{
			_root.MVCManagerInc.del_control ("C_CommonTipsPanel");
			break;
		}
		case PanelType.Offine:
		{
			_root.MVCManagerInc.del_control ("C_CommonTipsPanel");
			_root.SM.change (typeof(StateMainServerLoginArea));
			break;
		}
		case PanelType.LoginError:
		{
			_root.MVCManagerInc.del_control ("C_CommonTipsPanel");
			_root.SM.change (typeof(StateMainServerStep1));
			break;
		}
		}
	}
	
	public void on_CancelBtn_Click (EventData e)
	{
		// The other types hide the cancel button in setBtnLabel, so only Upgrade reacts to it.
		if (paneltype == PanelType.Upgrade)
		{
			Application.Quit ();
		}
	}
	
	private void setBtnLabel ()
	{
		switch (paneltype)
		{
		case PanelType.Upgrade:
		{
			Viewer.ButtonLabel.text = "确定";
			break;
		}
		case PanelType.Maintain:
		{
			Viewer.ButtonLabel.text = "确定";
			// With cancel hidden, the confirm button is moved to the horizontal centre at y -90.
			Viewer.ButtonSprite.transform.localPosition = new Vector3 (0f, -90f, 0f);
			Viewer.CancelBtn.gameObject.SetActive (false);
			break;
		}
		case PanelType.Offine:
		{
			Viewer.ButtonLabel.text = "重新连接";
			Viewer.ButtonSprite.width = 150;
			Viewer.ButtonSprite.transform.localPosition = new Vector3 (0f, -90f, 0f);
			Viewer.CancelBtn.gameObject.SetActive (false);
			break;
		}
		case PanelType.LoginError:
		{
			Viewer.ButtonLabel.text = "确定";
			Viewer.ButtonSprite.transform.localPosition = new Vector3 (0f, -90f, 0f);
			Viewer.CancelBtn.gameObject.SetActive (false);
			break;
		}
		}
	}
}
