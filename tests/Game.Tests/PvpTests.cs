using System.IO;
using UnityEngine;
using Xunit;

/// <summary>PvP: arena, contest, treasure snatch, leaderboards, flying-dragon mine, championship.</summary>
public class PvpTests
{
	static Game Activity(string button)
	{
		Game g = new Game().Home();
		g.Click("V_GameMenu/ActivityBtn");
		g.Click("V_Activity/" + button);
		return g;
	}

	static string Reply(string code)
	{
		return File.ReadAllText(Path.Combine(Game.Repo, "stubs", "GameServer", "replies", code + ".json"));
	}

	[Fact]
	public void ArenaFightsARivalAndShowsTheRankings()
	{
		using (Game g = Activity("ArenaBtn"))
		{
			g.See("^V_Arena/Grid/ArenaItem\\(Clone\\)\\[3\\]/Name: 赵云飞");
			Assert.DoesNotMatch("ArenaItem\\(Clone\\)\\[3\\]/FightBtn", g.Screen);
			g.Click("V_Arena/Grid/ArenaItem(Clone)[1]/FightBtn");
			g.See("^V_Battle/ResultTitle: 战斗胜利");
			Assert.Equal(1, g.Sent("^SOCKET 28-5 .*\"round\":\"1\", \"user_id\":\"20002\", \"nickname\":\"曹操\""));
			g.Click("V_Battle/ResultBt");
			g.Frames(3);
			Assert.DoesNotMatch("V_Battle", g.Screen);

			g.Click("V_Arena/TabBtns1");
			g.See("^V_Arena/Grid/ArenaItem\\(Clone\\)/Name: 夏侯惇");
			Assert.DoesNotMatch("FightBtn", g.Screen);
			g.Click("V_Arena/LuckyRankBtn");
			g.See("^V_Arena/LastRankName1: 黄月英");
			g.See("^V_Arena/NowRanking0: 7");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ArenaExchangesPrestigeForAnItemButNotAboveTheLevel()
	{
		using (Game g = Activity("ArenaBtn"))
		{
			g.Click("V_Arena/TabBtns2");
			g.See("^V_Arena/Grid/ExchangeItem\\(Clone\\)\\[2\\]/LevelLimit: 65");
			g.Click("V_Arena/Grid/ExchangeItem(Clone)[2]/ExchangeBtn");
			g.See("Tips: 该物品需要人物等级达到65级才可兑换");

			g.Click("V_Arena/Grid/ExchangeItem(Clone)/ExchangeBtn");
			g.See("^ExchangeProp\\(Clone\\)/PropName: 强化石");
			g.Click("ExchangeProp(Clone)/PropAddTenBtn");
			g.See("^ExchangeProp\\(Clone\\)/BuyPropNums: 5");
			g.See("^ExchangeProp\\(Clone\\)/PropPrice: 500");
			g.Click("ExchangeProp(Clone)/PropDecTenBtn");
			g.Click("ExchangeProp(Clone)/PropConfirmBtn");
			g.See("Tips: 兑换成功，获得1个\\[00ffff\\]强化石");
			g.See("^V_Arena/ExchangePrestige: 1400");
			Assert.Equal(1, g.Sent("^SOCKET 28-3 .*\"shopid\":\"1\", \"nums\":\"1\""));
			Assert.Empty(EngineHost.Errors);
		}
	}
}
