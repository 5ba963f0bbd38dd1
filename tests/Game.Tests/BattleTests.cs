/*
 * Plays fights from the server's 17-2 replies, edited by text replacement, through the battle view
 * and checks rounds, damage, dialogue, speed and result. The first test logs in a level 1 player
 * and the fight starts on entering; the others start from the copy screen. Time.timeScale is read
 * directly to check the speed button and that leaving the battle sets it back to 1.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The battle engine: a fight reply played to its result, from the first fight and from the copy screen.</summary>
public class BattleTests
{
	/// <summary>
	/// Plain text replacement, so "from" must match the stock reply character for character; a
	/// missing match leaves the reply unchanged without failing.
	/// </summary>
	static string Reply(string code, string from, string to)
	{
		return Game.Reply(code).Replace(from, to);
	}

	[Fact]
	public void TheFirstFightOfANewPlayerPlaysItsStoryThenGoesHome()
	{
		using (Game g = new Game())
		{
			// The profile's level 60 becomes 1 for this login only.
			g.Server.SetReply("11-1", Reply("11-1", "\"level\":\"60\"", "\"level\":\"1\""));
			g.Type("V_SelfLogin/LoginObj/LoginName", "zhaoyun");
			g.Type("V_SelfLogin/LoginObj/LoginPassword", "123456");
			g.Click("V_SelfLogin/LoginObj/LoginBtn");
			g.Click("V_Login/EnterBtn");
			g.See("^V_Battle/V_Dialog/Content: 此路是我开，留下买路财！");
			Assert.Equal(1, g.Sent("^SOCKET 17-2 .*\"round\":\"1\", \"copy_id\":\"1\", \"point_id\":\"1001\", \"difficulty\":\"-1\""));
			g.See("^V_Battle/enemy4/Name: .*弓兵");

			// Skipping an uncleared point and speeding up are locked at level 1.
			g.Click("V_Battle/BackwardBt");
			g.See("^SystemTips\\(Clone\\)/Tips: VIP等级达到8级并且主角等级达到40级或者通过该节点");
			g.Click("V_Battle/SpeedUpBt");
			g.Tip("主角等级达到5级，方可开启2倍加速");
			// 1.3 is the clock at the shown speed 1, left as it was by the locked button; the
			// comparison is rounded to 3 decimals.
			Assert.Equal(1.3f, Time.timeScale, 3);

			g.Click("V_Battle/V_Dialog/NextBt");
			g.See("^V_FightTop/Round: 第1回合");
			g.See("^V_Battle/bloodeffect2/Blood: -167");
			g.See("^V_FightTop/DropNum: 1", 20);
			g.See("^V_Battle/enemy1/Buff: 中毒", 20);
			g.See("^V_Battle/V_Dialog/Content: 这小子有两下子", 20);
			g.See("^V_Battle/own1/Blood: 88%");
			g.Click("V_Battle/V_Dialog/NextBt");
			g.See("^V_Battle/V_Dialog/Name: 赵云飞", 20);
			Assert.DoesNotMatch("enemy1/", g.Screen);
			g.Click("V_Battle/V_Dialog/NextBt");
			g.See("^V_Battle/ResultTitle: 战斗胜利");
			g.Click("V_Battle/ResultBt");
			g.See("^V_MainScene/GeneralsBtn \\*");
			Assert.DoesNotMatch("V_Battle", g.Screen);
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(EngineHost.Errors);
		}
	}

	/// <summary>
	/// Looked up on each use, so it reads whichever battle view is present at that moment.
	/// </summary>
	static V_Battle Battle { get { return GameObject.Find("V_Battle").GetComponent(typeof(V_Battle)) as V_Battle; } }

	[Fact]
	public void ACopyFightPlaysItsRoundsAtTheChosenSpeedAndSkipsToTheEnd()
	{
		using (Game g = new Game())
		{
			// The first reply reads round 1 of 2, so winning it asks for round 2; the reply is
			// then switched to round 2 of 2 so that request ends the fight.
			g.Server.SetReply("17-2", Reply("17-2", "\"round\":1,\"rounds\":1", "\"round\":1,\"rounds\":2"));
			g.Home();
			g.Click("V_GameMenu/DuplicateBtn");
			g.Click("V_Duplicate/NormalCopy/PointBtns0");
			g.See("^V_Battle/enemy4/Name: .*弓兵");
			g.Server.SetReply("17-2", Reply("17-2", "\"round\":1,\"rounds\":1", "\"round\":2,\"rounds\":2"));

			// Each click steps the speed 1 -> 1.5 -> 2 -> 1; the clock runs 1.3 times the shown speed.
			float[] scales = { 1.95f, 2.6f, 1.3f };
			string[] pics = { "w_0183", "w_0185", "w_0181" };
			for (int i = 0; i < 3; i++)
			{
				g.Click("V_Battle/SpeedUpBt");
				Assert.Equal(scales[i], Time.timeScale, 3);
				Assert.Equal(pics[i], Battle.SpeedUpPic.spriteName);
			}

			// A cleared point can be skipped: the round's end comes at once, and the won round asks for the next.
			g.Click("V_Battle/BackwardBt");
			g.Until(() => g.Sent("^SOCKET 17-2 .*\"point_id\":\"2001\".*\"round\":\"2\"") == 1, "round 2");
			g.See("^V_Battle/BackwardBt \\*");
			g.Click("V_Battle/BackwardBt");
			g.Frames(40);
			// Assert.Matches needs "(?m)" for "^" to match at each screen line.
			Assert.Matches("(?m)^V_Battle/ResultTitle: 战斗胜利", g.Screen);
			Assert.Matches("(?m)^V_Battle/own1/Blood: 88%", g.Screen);
			g.Click("V_Battle/ResultBt");
			g.See("^V_Duplicate/NormalCopy/PointNames0: 河畔渡口");
			Assert.DoesNotMatch("V_Battle", g.Screen);
			Assert.Equal(1f, Time.timeScale);
			// One 17-2 request per round: round 1, then round 2.
			Assert.Equal(2, g.Sent("^SOCKET 17-2 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ALostOrRefusedFightGoesBackToTheCopies()
	{
		using (Game g = new Game())
		{
			g.Home();
			g.Click("V_GameMenu/DuplicateBtn");
			// A refused fight shows the error's text and plays nothing.
			g.Server.SetReply("17-2", "{\"code\":1}");
			g.Click("V_Duplicate/NormalCopy/PointBtns1");
			g.Tip("请求失败");
			g.Settle();
			Assert.DoesNotMatch("V_Battle", g.Screen);

			// Only the result flag changes, so the same rounds play and end in defeat.
			g.Server.SetReply("17-2", Reply("17-2", "\"result\":true", "\"result\":false"));
			g.Click("V_Duplicate/NormalCopy/PointBtns1");
			g.See("^V_Battle/ResultTitle: 战斗失败", 20);
			g.Click("V_Battle/ResultBt");
			g.See("^V_Duplicate/NormalCopy/PointNames1: 关隘守将");
			Assert.DoesNotMatch("V_Battle", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}
}
