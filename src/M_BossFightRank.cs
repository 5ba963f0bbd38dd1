/*
 * Backs one row of the boss-fight ranking. setItemInfo fills the labels from a rank entry and
 * colours the top three names. The row's check button sends an 18-20 request for that row's user.
 * Php_18_20 opens the other player's squad view only when the reply's user id matches this row's,
 * so when several rows listen to the same event only the requesting row reacts. Destroy removes
 * that subscription.
 */
using UnityEngine;
using SimpleJSON;

public class M_BossFightRank : ModelBase
{
		public V_BossFightRank Viewer;
		public C_BossFightRank Controler;
		private int UserId;
		private int AttackTimes;
		private int Damage;
		private string NickName;
		private int UserLevel;
		private int Gender;
		private int NewFriendId;

		Color Purple = new Color (0.92156863f, 0.4f, 0.9529412f, 1f);
		Color Blue = new Color (0.16470589f, 0.81960785f, 0.85490197f, 1f);
		Color Green = new Color (0.078431375f, 0.88235295f, 0.14117648f, 1f);
		public void init ()
		{
				Viewer.CheckInfo.onClick.Add (new EventDelegate (this, "on_CheckInfo_click", new EventData (this)));

				EventCenter.instance ().asyn_add (this, "Php_18_20");//获取好友信息

		}
		//获得好友信息
		public void getFriendInfo ()
		{
				JSONNode request = new JSONClass ();
				
				request ["code"] = "18-20";
				
				request ["data"] = new JSONClass ();
				
				request ["data"] ["user_id"] = NewFriendId + string.Empty;
				
				_root.NetProxyInc.send_to_socket_php (request, true);
		}

		public void Php_18_20 (EventData e)
		{
				JSONNode jsondata = ((e.Data as JSONNode) ["content"]);
				JSONNode userInfo = jsondata ["userinfo"];
			
				// Filters replies meant for other rows.
				if (userInfo ["id"].AsInt == NewFriendId) {
						
					
						C_Squad squadModel = new C_Squad ();
						
						squadModel.BuildViewOtherSquad ();
						
						squadModel.ViewOtherModeler.initData (e.Data as JSONNode);
				}

		}




		public void on_CheckInfo_click (EventData e)
		{
				getFriendInfo ();
		}

		/// <summary>
		/// Rank is zero-based and shown as Rank+1. From the fourth place on, the rank number is
		/// white, and changeColor sets the name colour.
		/// </summary>
		public void setItemInfo (int Rank, JSONNode RankInfo)
		{
				JSONNode data = RankInfo;

				JSONNode userinfo = data ["userinfo"];
		
				UserId = data ["user_id"].AsInt;
		
				NewFriendId = data ["user_id"].AsInt;
				
				AttackTimes = data ["attacks"].AsInt;
		
				Damage = data ["damages"].AsInt;
		
				Gender = userinfo ["gender"].AsInt;
		
				NickName = (string)userinfo ["nickname"];

				UserLevel = userinfo ["level"].AsInt;
		
				if (Rank + 1 > 3) {//前三特殊颜色

						Viewer.RankNum.color = Color.white;

				}
				
				
				changeColor (Rank);

		
				Viewer.RankNum.text = (Rank + 1) + string.Empty;
				Viewer.PlayerLv.text = UserLevel + string.Empty;
		
				Viewer.PlayerName.text = (string)NickName + string.Empty;
				Viewer.CampName.text = "Iuuu";
				Viewer.KillBlood.text = Damage + string.Empty;

		}


		public void changeColor (int Rank)
		{
				if (Rank == 0) {
						Viewer.PlayerName.color = Purple;
				} else if (Rank == 1) {
						Viewer.PlayerName.color = Blue;
				} else if (Rank == 2) {
						Viewer.PlayerName.color = Green;
				} else {
						Viewer.PlayerName.color = Color.white;
				}

		}

		public void Destroy ()
		{
				EventCenter.instance ().remove (this, "Php_18_20");
		}
}
