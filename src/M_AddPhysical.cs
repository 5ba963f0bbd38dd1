/*
 * Drives the AddPhysical screen through the 38-16 request. init subscribes to Php_38_16, binds the
 * eat button and sends a type 1 query. The reply refreshes the purse and shows or hides the button
 * and Chicken together, and Destroy removes the subscription.
 */
using UnityEngine;
using SimpleJSON;

public class M_AddPhysical : ModelBase
	{
		public C_AddPhysical Controler;
		public V_AddPhysical Viewer;
		
		public M_AddPhysical ()
		{

		}
		
		public void init ()
		{
			EventCenter.instance().asyn_add(this, "Php_38_16");
			Viewer.EatingBtn.onClick.Add (new EventDelegate(this,"eating",new EventData(this,null)));

			sendMessage();
		}
		
		public void Destroy ()
		{
			EventCenter.instance().remove(this,"Php_38_16");
		}
		
		//services
		private void sendMessage ()
		{
			JSONNode temp = new JSONClass ();
			temp ["code"] = "38-16";
			temp ["data"] ["type"] = "1";
			_root.NetProxyInc.send_to_socket_php (temp, true);
		}
		
		private void Php_38_16 (EventData e)
		{
			JSONNode temp = new JSONClass ();
			temp = e.Data as JSONClass;
			// Only the exact string "true" shows the button; anything else, including a missing
			// status, hides it.
			string status = temp ["content"] ["status"];
			JSONNode purse = temp ["content"] ["purse"];
			_root.RefreshPurse(purse);
			if (status == "true") {
				Viewer.EatingBtn.gameObject.SetActive(true);
				Viewer.Chicken.SetActive(true);
			}else{
				Viewer.EatingBtn.gameObject.SetActive(false);
				Viewer.Chicken.SetActive(false);
			}
		}

		/// <summary>
		/// Sends type 2 and shows the 50-point tip at once, without waiting for a reply.
		/// </summary>
		private void eating(){
			JSONNode temp = new JSONClass ();
			temp ["code"] = "38-16";
			temp ["data"] ["type"] = "2";
			_root.NetProxyInc.send_to_socket_php (temp, true);
			SceneConfig.instance().show_systemTips ("获得50点体力");
		}
		
	}
