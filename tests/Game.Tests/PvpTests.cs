/*
 * Drives the player-versus-player screens: arena, contest, treasure robbing, leaderboards, the
 * flying-dragon mine and the championship. Activity returns a Game that has gone home and opened
 * one activity. Several facts force one state by editing a default reply with
 * Game.Reply(...).Replace, then set the plain reply again to test the other branch. Code values in
 * replies, such as 1013, stand for refusals, and the matching tip or popup is checked.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>PvP: arena, contest, treasure snatch, leaderboards, flying-dragon mine, championship.</summary>
public class PvpTests
{
	/// <summary>
	/// The caller owns the returned Game and disposes it through its using block.
	/// </summary>
	static Game Activity(string button)
	{
		Game g = new Game().Home();
		g.Click("V_GameMenu/ActivityBtn");
		g.Click("V_Activity/" + button);
		return g;
	}

	[Fact]
	public void ArenaFightsARivalAndShowsTheRankings()
	{
		using (Game g = Activity("ArenaBtn"))
		{
			g.See("^V_Arena/Grid/ArenaItem\\(Clone\\)\\[3\\]/Name: 赵云飞");
			// The fourth row offers no fight button.
			Assert.DoesNotMatch("ArenaItem\\(Clone\\)\\[3\\]/FightBtn", g.Screen);
			g.Click("V_Arena/Grid/ArenaItem(Clone)[1]/FightBtn");
			g.See("^V_Battle/ResultTitle: 战斗胜利");
			// Round 1 against user 20002.
			g.Got("^SOCKET 28-5 .*\"round\":\"1\", \"user_id\":\"20002\", \"nickname\":\"曹操\"");
			g.Click("V_Battle/ResultBt");
			g.Frames(3);
			Assert.DoesNotMatch("V_Battle", g.Screen);

			g.Click("V_Arena/TabBtns1");
			g.See("^V_Arena/Grid/ArenaItem\\(Clone\\)/Name: 夏侯惇");
			// The ranking tab shows no fight buttons at all.
			Assert.DoesNotMatch("FightBtn", g.Screen);
			g.Click("V_Arena/LuckyRankBtn");
			g.See("^V_Arena/LuckyRankObj/LastRankName1: 黄月英");
			g.See("^V_Arena/LuckyRankObj/NowRanking0: 7");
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
			// An item above the player's level is refused with a tip naming level 65.
			g.See("Tips: 该物品需要人物等级达到65级才可兑换");

			g.Click("V_Arena/Grid/ExchangeItem(Clone)/ExchangeBtn");
			g.See("^ExchangeProp\\(Clone\\)/PropName: 强化石");
			g.Click("ExchangeProp(Clone)/PropAddTenBtn");
			// From 1, adding ten stops at 5, and the price is 5 × 100 = 500.
			g.See("^ExchangeProp\\(Clone\\)/BuyPropNums: 5");
			g.See("^ExchangeProp\\(Clone\\)/PropPrice: 500");
			g.Click("ExchangeProp(Clone)/PropDecTenBtn");
			// Taking ten off returns to 1, as the nums of 1 in 28-3 confirms.
			g.Click("ExchangeProp(Clone)/PropConfirmBtn");
			g.See("Tips: 兑换成功，获得1个\\[00ffff\\]强化石");
			g.See("^V_Arena/ExchangePrestige: 1400");
			g.Got("^SOCKET 28-3 .*\"shopid\":\"1\", \"nums\":\"1\"");

			// A refused exchange tells why and leaves the list as it was.
			g.Server.SetReply("28-3", "{\"code\":1,\"content\":\"\"}");
			g.Click("V_Arena/Grid/ExchangeItem(Clone)/ExchangeBtn");
			g.Click("ExchangeProp(Clone)/PropConfirmBtn");
			g.Tip("请求失败");
			// Settle lets the refused reply finish before the unchanged state is checked.
			g.Settle();
			g.See("^V_Arena/Grid/ExchangeItem\\(Clone\\)\\[2\\]/LevelLimit: 65");
			g.See("^V_Arena/ExchangePrestige: 1400");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AnArenaFightShortOfEnduranceOffersTheEndurancePotion()
	{
		using (Game g = Activity("ArenaBtn"))
		{
			// The rival list comes with 28-5 too: the fight is refused once the list is there.
			g.See("^V_Arena/Grid/ArenaItem\\(Clone\\)\\[1\\]/FightBtn");
			// Code 1013 refuses the fight for endurance.
			g.Server.SetReply("28-5", "{\"code\":1013,\"content\":\"\"}");
			g.Click("V_Arena/Grid/ArenaItem(Clone)[1]/FightBtn");
			g.Tip("耐力不足");
			g.See("^V_NotEnoughTips/Name: 耐力药剂： \\+10");
			Assert.DoesNotMatch("V_Battle", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}
	[Fact]
	public void ContestChallengesARivalTakesRevengeAndBuysAnAttemptWhenFreeOnesAreUsed()
	{
		using (Game g = Activity("FightingBtn"))
		{
			g.See("^V_Contest/FreeChalengeTimes: 3/5");
			g.See("^V_Contest/Endurance: 20/30");
			g.See("^V_Contest/ScoreLevel0: 可获得\\\\n极高积分");
			g.Click("V_Contest/PlayerFightingBtn1");
			// 30 lets the wait cover the whole battle.
			g.See("^V_Battle/ResultTitle: 战斗失败", 30);
			// Type 1 is a challenge; the revenge below goes out as type 2.
			g.Got("^SOCKET 39-5 .*\"type\":\"1\", \"user_id\":\"20011\"");
			g.Click("V_Battle/ResultBt");
			g.Click("V_Contest/RewardOpenBtn");
			g.See("^V_Contest/RewardPanel/RewardGrid/RewardItem\\(Clone\\)\\[1\\]/Ranking: 第2-10名");
			g.Click("V_Contest/RewardPanel/RewardCloseBtn");
			Assert.DoesNotMatch("RewardItem", g.Screen);

			g.Click("V_Contest/SwitchBtn1");
			g.Click("V_Contest/EnemyPanel/EnemyGrid/EnemyItem(Clone)[1]/RevengeBtn");
			g.See("^V_Battle/ResultTitle", 30);
			g.Got("^SOCKET 39-5 .*\"type\":\"2\", \"user_id\":\"20014\"");
			// Back from the fight, the screen shows the counts of a new 39-1.
			g.Server.SetReply("39-2", Game.Reply("39-1").Replace("\"remainchallengenums\":\"3\"", "\"remainchallengenums\":\"0\"").Replace("\"buynums\":\"0\"", "\"buynums\":\"1\""));
			g.Server.SetReply("39-1", Game.Reply("39-1").Replace("\"remainchallengenums\":\"3\"", "\"remainchallengenums\":\"0\"").Replace("\"buynums\":\"0\"", "\"buynums\":\"1\""));
			g.Click("V_Battle/ResultBt");
			g.See("^V_Contest/FreeChalengeTimes: 0/2");
			g.Click("V_Contest/PlayerFightingBtn2");
			g.See("^TipPanel\\(Clone\\)/Content: 你需要花费20\\[00ff00\\]钻石购买挑战次数");
			// No attempt is bought until the prompt is confirmed.
			Assert.Equal(0, g.Sent("^SOCKET 39-6 "));
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.See("^V_Battle/ResultTitle", 30);
			g.Got("^SOCKET 39-6 ");
			// After the purchase, the fight goes to the rival in slot 2, user 20012.
			g.Got("^SOCKET 39-5 .*\"user_id\":\"20012\"");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void TreasureRobsAPieceCombinesASetAndBuysATruce()
	{
		using (Game g = Activity("PlunderBtn"))
		{
			g.See("^V_Treasure/ContentGrid/TreasureMC\\(Clone\\)\\[1\\]/Name: 方天画戟");
			g.Click("V_Treasure/ContentGrid/TreasureMC(Clone)[1]/IconMC/IconMC(Clone)/IconBtn");
			g.See("^V_Treasure/PieceInfoParentMc/PieceInfoMC\\(Clone\\)/Nums: 拥有：0");
			g.Click("V_Treasure/PieceInfoParentMc/PieceInfoMC(Clone)/RobBtn");
			// The rob list marks each target with a coloured chance.
			g.See("^V_TreasureRobList/Grid/RobItem\\(Clone\\)/Probability: \\[00ffff\\]低概率");
			g.See("^V_TreasureRobList/Grid/RobItem\\(Clone\\)\\[1\\]/Probability: \\[ff7a00\\]高概率");
			// Opening the rob list asks for piece 27111's targets.
			g.Got("^SOCKET 27-2 .*\"item_id\":\"27111\"");
			g.Click("V_TreasureRobList/Grid/RobItem(Clone)/RobBtn");
			g.See("^V_Battle/ResultTitle: 战斗胜利");
			// The first target is an NPC army, 900101.
			g.Got("^SOCKET 27-3 .*\"item_id\":\"27111\", \"army_id\":\"900101\".*\"isnpc\":\"1\"");
			g.Click("V_Battle/ResultBt");
			// The won piece raises the count badge to 1 and closes the rob list.
			g.See("^V_Treasure/ContentGrid/TreasureMC\\(Clone\\)\\[1\\]/IconMC/IconMC\\(Clone\\)/NumBg/Num: 1");
			Assert.DoesNotContain("V_TreasureRobList", g.Screen);

			g.Click("V_Treasure/IconGrid/IconMC(Clone)[1]/IconBtn");
			g.Click("V_Treasure/CombineBtn");
			g.See("Tips: 碎片不足，无法合成");
			// Set [1] lacks pieces, so no 27-4 request goes out.
			Assert.Equal(0, g.Sent("^SOCKET 27-4 "));
			g.Click("V_Treasure/IconGrid/IconMC(Clone)/IconBtn");
			g.Click("V_Treasure/CombineBtn");
			g.See("Tips: 合成成功，获得\\[00ffff\\]青龙偃月刀");
			// The combined set's badge shows 1.
			g.See("^V_Treasure/IconGrid/IconMC\\(Clone\\)/NumBg/Num: 1");
			// None held: the piece's count badge is hidden.
			Assert.DoesNotMatch("V_Treasure/ContentGrid/TreasureMC\\(Clone\\)/IconMC/IconMC\\(Clone\\)/NumBg", g.Screen);

			g.Click("V_Treasure/AvoidWarBtn");
			// Two truce cards are held; using one leaves 1 and sends 27-5 with type 1.
			g.See("^V_Treasure/AvoidWarMC\\(Clone\\)/PropNum: 2");
			g.Click("V_Treasure/AvoidWarMC(Clone)/AvoidWarCardBtn");
			g.See("Tips: 免战成功");
			g.See("^V_Treasure/PropNum: 1");
			g.See("^V_Treasure/FreeTime: 免战剩余：0[12]:");
			g.Got("^SOCKET 27-5 .*\"type\":\"1\"");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LeaderboardsOfTheContestTheTowerAndTheGuilds()
	{
		using (Game g = Activity("FightingBtn"))
		{
			g.Click("V_Contest/OpenRankingBtn");
			// The player's own contest score is 1280.
			g.See("^V_RankingWindow/OwnTip: 1280");
			g.See("^V_RankingWindow/Grid/ContestRankItem\\(Clone\\)\\[1\\]/MidLabel2: .*曹操");
			g.Click("V_RankingWindow/CloseBtn");
			g.Click("V_Contest/ReturnBtn");
			g.Click("V_Activity/BloodyPalaceBtn");
			g.See("^V_TrialTower/CurrentLayer");
			g.Click("V_TrialTower/RankingBtn");
			g.See("^V_RankingWindow/OwnLabel: 爬塔进度:");
			g.See("^V_RankingWindow/Grid/TowerRankItem\\(Clone\\)\\[2\\]/Ranking: 3");
			g.Click("V_RankingWindow/CloseBtn");
			g.Click("V_GameMenu/HomeBtn");
			g.Click("V_MainScene/GuildBtn");
			g.Click("V_GuildCreate/RankingBtn");
			g.See("^V_RankingWindow/Ranking: 未加入军团");
			g.See("^V_RankingWindow/Grid/GuildRankItem\\(Clone\\)\\[1\\]/MidLabel2: 凤鸣岐山");
			// All three boards fetched their data: contest, tower, and guilds at 50 per page.
			g.Got("^SOCKET 39-3 ");
			g.Got("^SOCKET 33-10 ");
			g.Got("^SOCKET 36-1 .*\"pagesize\":\"50\"");
			Assert.Empty(EngineHost.Errors);
		}
	}
	[Fact]
	public void MineGrabsAGuardianYieldsTheOwnDragonAndShowsTheJournal()
	{
		using (Game g = Activity("MineBtn"))
		{
			g.See("^V_Mineral/flyTime: 飞行时间");
			g.Click("V_Mineral/scrollView/DragonItem(Clone)/button");
			g.See("^V_Mineral/DragonInfor/owner/occupier_name: 庞统");
			// Both helper places of this dragon are taken.
			g.See("^V_Mineral/DragonInfor/assit/num: 2/2");
			g.Click("V_Mineral/DragonInfor/grabHelper");
			g.See("^V_Mineral/grabWin/ScrollView/Item\\(Clone\\)/nickname: 法正");
			g.Click("V_Mineral/grabWin/ScrollView/Item(Clone)/grabBtn");
			// The winner's squad: a refused request brings the window back, a shipped one shows it.
			g.Server.SetReply("18-20", "{\"code\":1001,\"content\":null}");
			g.Click("V_GrabFightLost/Self/FriendTeam");
			// The refused request still went out with the winner's id, 20018.
			g.Got("^SOCKET 18-20 .*\"user_id\":\"20018\"");
			// The plain reply is set again so the second click shows the squad.
			g.Server.SetReply("18-20", Game.Reply("18-20"));
			g.Click("V_GrabFightLost/Self/FriendTeam");
			g.See("^V_ViewOtherSquad/OtherUserName: ");
			g.Click("V_ViewOtherSquad/DoubtfulBtn");
			g.Click("V_GrabFightLost/Self/Comfirm");
			// Confirming the lost fight sends 29-9 for dragon 50001 at location 1.
			g.Got("^SOCKET 29-9 .*\"flying_id\":\"50001\", \"location\":\"1\", \"send_user_id\":\"20018\"");
			g.Frames(3);
			Assert.DoesNotMatch("V_GrabFightLost|V_Battle", g.Screen);

			g.Click("V_Mineral/scrollView/DragonItem(Clone)[1]/button");
			g.See("^V_Mineral/DragonInfor/owner/occupier_name: 赵云飞");
			g.Click("V_Mineral/DragonInfor/button1Spr/button1");
			g.Click("V_Mineral/DragonInfor/button2Spr/button2");
			g.Click("V_Mineral/promot/certainCede");
			// The three clicks on the player's own dragon 50002 send both 29-5 and 29-7.
			g.Got("^SOCKET 29-5 .*\"flying_id\":\"50002\"");
			g.Got("^SOCKET 29-7 .*\"flying_id\":\"50002\"");

			g.Click("V_Mineral/journalBtn");
			g.See("^V_Mineral/journal/jourbalScro/1/des: 庞统抢夺了你的守护位置");

			// A finished dragon pushed by the server leaves the list.
			g.Server.Push("29-1", "{\"code\":0,\"content\":{\"flying_id\":\"50001\",\"user_flying_id\":\"95001\"}}");
			// The client answers the push by sending 29-10 with the finished user_flying_id.
			g.Got("^SOCKET 29-10 .*\"user_flying_ids\":\\[ *\"95001\" *\\]");
			g.Until(() => !g.Screen.Contains("name: 庞统"), "the finished dragon leaves");
			// The list closes up, so [1] now holds the next dragon.
			g.See("^V_Mineral/scrollView/DragonItem\\(Clone\\)\\[1\\]/name: 郭嘉");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void MineOccupiesAGoldRouteDragonOnlyWhileAnyIsLeft()
	{
		using (Game g = Activity("MineBtn"))
		{
			g.Click("V_Mineral/goldBtn");
			// The reply is changed after goldBtn and before mineDragon, so the detail reads 0
			// left.
			g.Server.SetReply("29-6", Game.Reply("29-6").Replace("\"remainnums\":\"3\"", "\"remainnums\":\"0\""));
			g.Click("V_Mineral/mineDragon");
			g.See("^V_Mineral/DragonInfor/reminedNum: 剩余数量：0");
			g.Click("V_Mineral/DragonInfor/button3Spr/button3");
			g.See("Tips: 当前飞龙数量为0，请选择其它飞龙占领");
			// With none left, the occupy click raises a tip and sends no 29-2.
			Assert.Equal(0, g.Sent("^SOCKET 29-2 "));

			// The plain reply brings back remainnums 3.
			g.Server.SetReply("29-6", Game.Reply("29-6"));
			g.Click("V_Mineral/DragonInfor/closeBtn");
			g.Click("V_Mineral/mineDragon");
			g.See("^V_Mineral/DragonInfor/reminedNum: 剩余数量：3");
			g.See("^V_Mineral/DragonInfor/profit: 预计获得11880金币");
			g.Click("V_Mineral/DragonInfor/button3Spr/button3");
			g.See("^V_OccupyFightWin/Self/Comfirm");
			g.Got("^SOCKET 29-2 .*\"flying_id\":\"50005\", \"send_user_id\":\"900005\"");
			// After the occupation, the gold shown is 850.
			g.See("^V_Mineral/gold: 850");
			g.Click("V_OccupyFightWin/Self/Comfirm");
			g.Frames(3);
			Assert.DoesNotMatch("V_OccupyFightWin", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ChampionshipSignsUpChallengesASlotAndShowsPoolRewardsAndReports()
	{
		using (Game g = Activity("LeiTaiPKBtn"))
		{
			// 30 of the 32 slots are signed up.
			g.See("^V_PKSignup/SignupNum: 30/32");
			g.Click("V_PKSignup/ClearChallengeTime");
			g.See("Tips: 冷却时间为0，无需清除");
			// With no cooldown, clearing is refused by a tip and sends no 34-3.
			Assert.Equal(0, g.Sent("^SOCKET 34-3 "));

			g.Click("V_PKSignup/SignupGrid/signupItem0/SignupBtn");
			// A taken slot costs 4000 to challenge.
			g.See("^TipPanel\\(Clone\\)/Content: 该位置已有玩家报名，花费金币4000后可挑战");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.See("^V_PkFightResult/RightName: 孙策");
			// A challenge sends the slot index, championship 12 and round 1.
			g.Got("^SOCKET 34-2 .*\"index\":\"0\", \"championship_id\":\"12\", \"round\":\"1\"");
			g.Click("V_PkFightResult/SureBtn");
			g.Until(() => !g.Screen.Contains("V_PkFightResult"), "the result closes");

			// The edited reply is what the screen redraws from after the occupation, showing
			// signed up and 31 of 32.
			g.Server.SetReply("34-1", Game.Reply("34-1").Replace("\"20030\",\"0\"", "\"20030\",\"10001\""));
			g.Click("V_PKSignup/SignupGrid/signupItem31/SignupBtn");
			// An empty slot costs 7000 to occupy.
			g.See("^TipPanel\\(Clone\\)/Content: 该位置尚未有玩家占领，花费金币7000可占领");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.See("^V_PKSignup/MyState: 已报名");
			g.See("^V_PKSignup/SignupNum: 31/32");
			// An occupation's 34-2 ends after championship_id, with no round.
			g.Got("^SOCKET 34-2 .*\"index\":\"31\", \"championship_id\":\"12\"}");
			g.Click("V_PKSignup/SignupGrid/signupItem1/SignupBtn");
			// Once signed up, challenging another slot is refused.
			g.See("Tips: 已经参赛，无法挑战");

			g.Click("V_PKSignup/OwnerFightReport");
			g.See("^V_PKSignup/ReportListGrid/item1/FightDes: .*赵统\\[ff0000\\]击败了挑战者\\[00ffff\\]赵云飞");
			g.Click("V_PKSignup/PKSilverPoolBtn");
			g.See("^V_PKSilverPool/ChampionNameLevel: 赵统 lv.60");
			// The pool shows the champion's copper as 250000.
			g.See("^V_PKSilverPool/CurrentChampionCopper: 250000");
			g.Click("V_PKSilverPool/CloseBtn");
			g.Click("V_PKSignup/PKRewardsBtn");
			g.See("^V_PKRewards/RewardsListGrid/item0/ItemGrid/item1/Name: .*方天画戟");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ChampionshipBracketReplaysAFightAndTheOverScreenFollowsTheEnd()
	{
		using (Game g = new Game().Home())
		{
			// Changing the stage to final08 opens the bracket on the round of 8.
			g.Server.SetReply("34-1", Game.Reply("34-1").Replace("\"final32\"", "\"final08\""));
			g.Click("V_GameMenu/ActivityBtn");
			g.Click("V_Activity/LeiTaiPKBtn");
			g.See("^V_PKDetail/CompeteNow: 8强晋级赛");
			// Only the rounds already played offer their replay: the round of 8 (button 4) not yet.
			Assert.DoesNotMatch("SeeFightDetails4 \\*", g.Screen);
			g.Click("V_PKDetail/TeamsBtn1");
			g.See("^V_PKDetail/PlayersName0: 陆逊");
			g.Click("V_PKDetail/SeeFightDetails1");
			g.See("^V_PkFightResult/LeftName: 小乔");
			// Replay 1 asks for the round-of-16 fight of 20011 against 20012.
			g.Got("^SOCKET 34-7 .*\"race\":\"final16\", \"attacker_user_id\":\"20011\", \"defender_user_id\":\"20012\"");
			g.Click("V_PkFightResult/SureBtn");
			g.Until(() => !g.Screen.Contains("V_PkFightResult"), "the result closes");
			// Closing the replay returns to the same bracket tab.
			g.See("^V_PKDetail/PlayersName0: 陆逊");

			// With the stage "end", opening the activity again shows the over screen.
			g.Server.SetReply("34-1", Game.Reply("34-1").Replace("\"final32\"", "\"end\""));
			g.Click("V_PKDetail/ReturnBtn");
			g.Click("V_Activity/LeiTaiPKBtn");
			g.See("^V_PKOver/CompeteOver: 今日擂台争霸已结束");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void MineGoldRouteGuardsCanBeContestedAtTheNormalRouteLocation()
	{
		using (Game g = Activity("MineBtn"))
		{
			g.See("^V_Mineral/flyTime: 飞行时间");
			// A gold-route dragon, 50005, is placed at location 1, where the normal route's
			// dragons are.
			g.Server.SetReply("29-1", Game.Reply("29-1").Replace("\"goldflying\":null",
				"\"goldflying\":{\"flying_id\":\"50005\",\"flyingstatus\":\"gold\",\"location\":\"1\",\"remainseconds\":\"3000\"}"));
			g.Click("V_Mineral/goldBtn");
			// Settle lets the gold reply apply before the dragon is picked.
			g.Settle();
			g.Click("V_Mineral/scrollView/DragonItem(Clone)[1]/button");
			g.Click("V_Mineral/DragonInfor/grabHelper");
			// Grabbing a guard there shows no refusal text.
			Assert.DoesNotMatch("不能抢夺", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}
}
