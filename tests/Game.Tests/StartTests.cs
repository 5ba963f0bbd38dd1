/*
 * Drives the client through the test harness Game, from the login screens to Home and beyond. It
 * clicks and types on UI paths, uses See to match regexes against the screen text, and uses Sent
 * to count outgoing HTTP and socket messages. Server.SetReply overrides an answer before the step
 * that requests it, and Server.Push imitates a message started by the server. Each test disposes
 * its Game with using.
 */
using UnityEngine;
using Xunit;

/// <summary>The program's start: login screens, server list, role creation, invite code, Home.</summary>
public class StartTests
{
	[Fact]
	public void LoginWithNameAndPasswordReachesHomeWithTheUserInfo()
	{
		using (Game g = new Game())
		{
			g.Click("V_SelfLogin/LoginObj/LoginBtn");
			g.See("^V_SelfLogin/TipsLabel: 用户名或密码不能为空");
			// Sent counts matching messages, so zero shows the empty fields were refused before
			// any login request.
			Assert.Equal(0, g.Sent("account/login"));

			// The asserts below show Home logs in as zhaoyun and then enters the area with user_id
			// 10001.
			g.Home();
			Assert.Equal(1, g.Sent("^HTTP account/login .*\"username\":\"zhaoyun\""));
			Assert.Equal(1, g.Sent("^HTTP account/loginarea .*\"user_id\":\"10001\""));
			g.See("^V_PeopleInfo/Name: .*赵云飞");
			g.See("^V_PeopleInfo/Level: 60$");
			g.See("^V_PeopleInfo/Gold: 860$");
			g.See("^V_PeopleInfo/Coin: 125000$");
			// The device keeps the name for the next start, not the password.
			Assert.Equal("zhaoyun", PlayerPrefs.GetString("UserName"));
			Assert.Equal("", PlayerPrefs.GetString("Password"));
			// Each of the four socket codes must go out exactly once; the trailing space keeps a
			// pattern like "11-1" from also matching a longer code.
			foreach (string code in new[] { "11-1", "18-1", "13-1", "11-4" })
				Assert.Equal(1, g.Sent("^SOCKET " + code + " "));
		}
	}

	[Fact]
	public void OneKeyRegisterFillsTheRegisterFormThenRegisters()
	{
		using (Game g = new Game())
		{
			g.Click("V_SelfLogin/LoginObj/QuickRegisterBtn");
			g.See("^V_SelfLogin/RegisterObj/RegisterName: \\[input\\] guest52031");
			g.See("^V_SelfLogin/RegisterObj/RegisterPassword: \\[input\\] k7q2m9");
			g.Click("V_SelfLogin/RegisterObj/RegisterBtn");
			g.See("^V_Login/Grid/0/AreaName: 一区 桃园");
			Assert.Equal(1, g.Sent("^HTTP account/register .*guest52031"));
			Assert.Equal(1, g.Sent("^HTTP account/step2 .*\"Uin\":\"9002\""));
		}
	}

	[Fact]
	public void AnAreaWithoutRoleCreatesOneAfterTheInviteCode()
	{
		using (Game g = new Game())
		{
			// Set before login, this reply makes the area registration lead to the invite code
			// screen instead of Home.
			g.Server.SetReply("account/registerarea", "{\"code\":2,\"content\":{\"beatcode\":true}}");
			g.Type("V_SelfLogin/LoginObj/LoginName", "zhaoyun");
			g.Type("V_SelfLogin/LoginObj/LoginPassword", "123456");
			g.Click("V_SelfLogin/LoginObj/LoginBtn");
			g.Click("V_Login/Grid/0/BgBtn");
			g.See("^V_Login/LastAreaName: 一区 桃园");
			g.Click("V_Login/EnterBtn");

			// A random name from sg_createrolestring is offered; an empty one is refused.
			Assert.Matches("^V_CreatRole/NickName: \\[input\\] .+", g.See("^V_CreatRole/NickName: .*"));
			// Clearing the offered name must show a tip and send no registerarea.
			g.Type("V_CreatRole/NickName", "");
			g.Click("V_CreatRole/CreatBtn");
			g.See("^SystemTips\\(Clone\\)/Tips: 用户名不能为空");
			Assert.Equal(0, g.Sent("registerarea"));

			g.Type("V_CreatRole/NickName", "关小羽");
			g.Click("V_CreatRole/CreatBtn");
			g.Click("V_InviteCode/ConfirmBtn");
			g.Tip("请输入邀请码");
			// Swapped before the second confirm, so the repeated registerarea (two in all)
			// succeeds and loginarea uses user_id 10002.
			g.Server.SetReply("account/registerarea", "{\"code\":0,\"content\":{\"user_id\":\"10002\"}}");
			g.Type("V_InviteCode/InputCode", "ABC123");
			g.Click("V_InviteCode/ConfirmBtn");
			g.See("^V_MainScene/GeneralsBtn \\*");
			Assert.Equal(1, g.Sent("^HTTP account/beatcode .*\"code\":\"ABC123\""));
			Assert.Equal(2, g.Sent("^HTTP account/registerarea .*\"nickname\":\"关小羽\""));
			Assert.Equal(1, g.Sent("^HTTP account/loginarea .*\"user_id\":\"10002\""));
		}
	}

	[Fact]
	public void ARedDotPushShowsAndHidesTheHomeBadges()
	{
		using (Game g = new Game().Home())
		{
			g.See("^V_MainScene/MailRed \\(red dot\\)");
			Assert.DoesNotMatch("ChatRed", g.Screen);
			// Mail goes from shown to 0 and chat from hidden to 1, so both badges must flip.
			g.Server.Push("11-4", "{\"code\":0,\"content\":{\"update\":{\"mail\":0,\"chat\":1}}}");
			g.See("^V_MainScene/ChatRed \\(red dot\\)");
			Assert.DoesNotMatch("MailRed", g.Screen);
		}
	}

	[Fact]
	public void ALevelUpShowsTheSystemItOpensAndItsGuide()
	{
		using (Game g = new Game())
		{
			// Lowering the stored level from 60 to 9 makes the later push to 10 a level-up.
			g.Server.SetReply("11-1", Game.Reply("11-1").Replace("\"level\":\"60\"", "\"level\":\"9\""));
			g.Home();
			Assert.DoesNotMatch("V_LevelUp", g.Screen);
			g.Server.Push("11-1", "{\"code\":0,\"content\":{\"userinfo\":{\"level\":\"10\"}}}");
			g.See("^V_LevelUp/Level: 10");
			g.Click("V_LevelUp/ConfirmBtn");
			g.See("^V_NewSystem/TitleTips: .*【竞技场】");
			g.Click("V_NewSystem/GotoBtn");
			g.See("^V_Guide/Dialog: 竞技场已开启");
			g.Click("V_GameMenu/ActivityBtn");
			g.See("^V_Guide/Dialog: 点击【竞技场】");
			g.Click("V_Activity/ArenaBtn");
			g.Click("V_Guide/BgBtn");
			// The Arena check waits until the guide has closed.
			g.Until(() => !g.Screen.Contains("V_Guide"), "the guide closes");
			g.See("^V_Arena/");
		}
	}
}
