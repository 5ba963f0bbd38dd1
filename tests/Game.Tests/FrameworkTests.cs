/*
 * Tests the framework under every game screen, each test inside its own Game that is disposed at
 * the end. It covers EventCenter dispatch by handler name, at once with send or a frame later with
 * asyn_send, and relay frames becoming reply, refusal and push events. It also covers the loading
 * overlay's request count, the MVCManager's control lifecycle, how a game-server request is signed
 * and framed, the level gate on systems and one hero stat formula. Listener records each delivery
 * as a string, so the assertions check both which handlers ran and in what order.
 */
using System.Collections.Generic;
using System.Text;
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>The rules of the framework the jobs rest on: events, the MVC manager, the relay frames, game data.</summary>
public class FrameworkTests
{
	/// <summary>
	/// EventCenter finds these methods by the event name. Ping sent with data reaches the EventData
	/// overload, giving ping 5 and never ping(). Bare takes no parameter and is still called.
	/// </summary>
	public class Listener : MonoBehaviour
	{
		public List<string> Got = new List<string>();
		private void Ping(EventData e) { Got.Add("ping " + e.Data); }
		public void Ping() { Got.Add("ping()"); }
		void Bare() { Got.Add("bare"); }
		/// <summary>
		/// Because it removes itself during dispatch, a second Once send misses this listener,
		/// while other Once listeners still run.
		/// </summary>
		public void Once(EventData e) { Got.Add("once"); EventCenter.instance().remove(this, "Once"); }
		/// <summary>
		/// Frame P13-5 reaches Php_13_5, a refused P13-5 reaches only the _error variant, and S10-3
		/// reaches Socket_10_3.
		/// </summary>
		void Php_13_5(EventData e) { Got.Add("reply " + (e.Data as JSONNode)["content"]["n"]); }
		void Php_13_5_error(EventData e) { Got.Add("error " + (e.Data as JSONNode)["code"]); }
		void Socket_10_3(EventData e) { Got.Add("push"); }
	}

	/// <summary>
	/// Handlers are registered with asyn_add, yet the first test shows that a plain send made right
	/// after still reaches them.
	/// </summary>
	static Listener Listen(params string[] names)
	{
		Listener l = new GameObject("listener").AddComponent(typeof(Listener)) as Listener;
		foreach (string n in names) EventCenter.instance().asyn_add(l, n);
		return l;
	}

	[Fact]
	public void EventsReachHandlersByNameNowOrOnALaterFrame()
	{
		using (Game g = new Game())
		{
			Listener a = Listen("Ping", "Bare", "Once"), b = Listen("Once");
			EventCenter ec = EventCenter.instance();
			ec.send(this, "Ping", 5);
			ec.send(this, "Bare");
			Assert.Equal(new[] { "ping 5", "bare" }, a.Got);

			// The event is queued, so nothing is delivered and the count stays at 2 until
			// Frames(1).
			ec.asyn_send(this, "Ping", 6);
			Assert.Equal(2, a.Got.Count);
			g.Frames(1);
			Assert.Equal("ping 6", a.Got[2]);

			// A handler that removes itself runs once; the others still get the event.
			ec.send(this, "Once");
			ec.send(this, "Once");
			Assert.Single(b.Got);
			Assert.Equal("once", a.Got[3]);

			// Once the GameObject is destroyed and a frame has passed, a send skips it: the count
			// stays 4 and no engine error is logged.
			Object.Destroy(a.gameObject);
			g.Frames(1);
			ec.send(this, "Ping", 7);
			Assert.Equal(4, a.Got.Count);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void RelayFramesBecomeReplyRefusalAndPushEvents()
	{
		using (Game g = new Game())
		{
			Listener l = Listen("Php_13_5", "Php_13_5_error", "Socket_10_3");
			// None of the three frames is handled before Frames(1); after it they arrive in input
			// order.
			g.Root.socket_in("P13-5", "{\"code\":0,\"content\":{\"n\":\"1\"}}");
			g.Root.socket_in("P13-5", "{\"code\":1012,\"content\":\"\"}");
			g.Root.socket_in("S10-3", "{\"code\":0,\"content\":[]}");
			Assert.Empty(l.Got);
			g.Frames(1);
			// A refused reply reaches only the error handler, and the player reads the code's text.
			Assert.Equal(new[] { "reply 1", "error 1012", "push" }, l.Got);
			g.Tip("体力不足");
		}
	}

	[Fact]
	public void TheLoadingOverlayStaysUntilEveryRequestIsAnswered()
	{
		using (Game g = new Game())
		{
			SceneConfig scene = SceneConfig.instance();
			scene.show_loading();
			// Two shows need two hides, since the first hide leaves the overlay up. A third hide
			// at zero is ignored, so one later show brings the overlay back.
			scene.show_loading();
			GameObject overlay = Player.Resolve("Loading(Clone)");
			scene.hide_loading();
			Assert.True(overlay.activeSelf);
			scene.hide_loading();
			Assert.False(overlay.activeSelf);
			scene.hide_loading();
			scene.show_loading();
			Assert.True(overlay.activeSelf);
		}
	}

	[Fact]
	public void TheMvcManagerBuildsHidesShowsAndSendsToModels()
	{
		using (Game g = new Game().Home())
		{
			MVCManager mvc = g.Root.MVCManagerInc;
			Assert.IsType<M_PeopleInfo>(mvc.get_model("C_PeopleInfo"));
			Assert.Null(mvc.get_model("C_Nothing"));
			// Deleting or sending to an unknown control does not throw.
			mvc.del_control("C_Nothing");
			mvc.send("C_Nothing", "init");

			mvc.hide_control("C_PeopleInfo");
			Assert.DoesNotMatch("V_PeopleInfo/Name", g.Screen);
			// add_control with null data shows the hidden control again.
			mvc.add_control("C_PeopleInfo", null);
			g.See("^V_PeopleInfo/Name");

			mvc.send("C_PeopleInfo", "setOnlineBtnShowHide", false);
			Assert.DoesNotMatch("V_PeopleInfo/OnlineRewardBtn", g.Screen);
			mvc.send("C_PeopleInfo", "get_user_info");
			// Home already sent one 11-1, and get_user_info sends the second, which arrives
			// asynchronously.
			g.Until(() => g.Sent("^SOCKET 11-1 ") == 2, "a second 11-1");

			// A screen keeps the controls it lists and deletes the others.
			mvc.add_control_json(g.Root.MVCConfig["Task"]);
			Assert.NotNull(mvc.get_model("C_Task"));
			Assert.NotNull(mvc.get_model("C_PeopleInfo"));
			// Atlas lists neither C_Task nor C_PeopleInfo, so both are deleted.
			mvc.add_control_json(g.Root.MVCConfig["Atlas"]);
			Assert.Null(mvc.get_model("C_Task"));
			Assert.Null(mvc.get_model("C_PeopleInfo"));
			Assert.NotNull(mvc.get_model("C_Atlas"));
		}
	}

	[Fact]
	public void GameServerRequestsAreSignedAndFramedForTheRelay()
	{
		using (Game g = new Game().Home())
		{
			JSONNode req = new JSONClass();
			req["code"] = "13-5";
			req["data"]["id"] = "7";
			// area_code_data adds user_id and sessionid to req itself, which is why req.ToString
			// matches the full json below.
			string frame = g.Root.NetDataPackInc.area_code_data(req);
			string json = "{\"code\":\"13-5\", \"data\":{\"id\":\"7\"}, \"user_id\":\"10001\", \"sessionid\":\"a1b2c3d4e5\"}";
			Assert.Equal(json, req.ToString());
			string key = g.Root.Config["RandomKey"];
			// The key goes on both sides of the json, the whole is upper-cased, then hashed with
			// MD5 over UTF-8 and written as lower-case hex. The signature is appended to the json
			// and URL-escaped after 01P and the area server URL.
			string sign = System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes((key + json + key).ToUpper()))).ToLower();
			Assert.Equal("01P" + (string)g.Root.Config["AreaServerURL"] + "?code=" + WWW.EscapeURL(json + sign), frame);
		}
	}

	[Fact]
	public void ASystemOpensAtItsSwitchLevelElseShowsTheUnlockText()
	{
		using (Game g = new Game().Home())
		{
			SceneConfig scene = SceneConfig.instance();
			// At the Home user's level the check is true. At level 9 it is false and a tip shows
			// the level-10 opening text.
			Assert.True(scene.checkSystemOpen(SystemType.Arena));
			g.Root.UserInfo["level"] = "9";
			Assert.False(scene.checkSystemOpen(SystemType.Arena));
			g.See("^SystemTips\\(Clone\\)/Tips: 10级开放");
		}
	}

	[Fact]
	public void HeroStatsAddTheForwardShareOfTheBaseAndTheTraining()
	{
		using (Game g = new Game().Home())
		{
			Hero hero = g.Root.heroService.loadDataByBackId("101");
			int before = HeroUtil.caculate_hp(hero, false);
			hero.setForwardlevel(hero.getForwardlevel() + 1);
			int after = HeroUtil.caculate_hp(hero, false);
			// Each forward level adds 10% of health factor 1, truncated to int: a factor of 1234
			// adds 123.
			Assert.Equal((int)(hero.getHealthfactor1() * 0.1f), after - before);
		}
	}
}
