/*
 * A standalone confirm dialog. Awake wires close and cancel to destroy the panel, and wires
 * confirm to run the optional callback first. init sets the title and body, and setType hides
 * buttons for simpler layouts.
 */
using UnityEngine;

public class TipPanel : MonoBehaviour {
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger CancelBtn;
	public MVCEventTrigger ConfirmBtn;
	public UIButton onConfirm;	
	public UILabel Title;
	public UILabel Content;
	
	public ConfirmCallBack confirm; // for confirm
	
    public delegate void ConfirmCallBack(); // define delegate
	
	void Awake ()
	{
		CloseBtn.onClick.Add (new EventDelegate (this, "on_Close_Click", new EventData (this, null)));
		CancelBtn.onClick.Add (new EventDelegate (this, "on_Close_Click", new EventData (this, null)));
		ConfirmBtn.onClick.Add (new EventDelegate (this, "on_confirm_Click", new EventData (this, null)));
	}
	
	public void init (string title,string content)
	{
		Title.text  = title;	
		Content.text = content;
	}
	
	public void on_Close_Click (EventData e)
	{
		Destroy (gameObject);
	}

	public void on_confirm_Click (EventData e)
	{
		if (confirm != null)
		{
			confirm.Invoke ();
		}
		
		Destroy (gameObject);
	}

	
	/// <summary>
	/// Type 1 drops cancel, and type 2 also drops close; both centre confirm at y -109. Any other
	/// value, including the default -1, changes nothing.
	/// </summary>
	public void setType (int type = -1)
	{
		if (type == -1)
		{
			return;	
		}
		
		if (type == 1)
		{
			CancelBtn.gameObject.SetActive (false);
			ConfirmBtn.transform.localPosition = new Vector3 (0f, -109f, 0f);
			
		} else if (type == 2)
		{
			CancelBtn.gameObject.SetActive (false);
			CloseBtn.gameObject.SetActive (false);
			ConfirmBtn.transform.localPosition = new Vector3 (0f, -109f, 0f);
		}
	}
}
