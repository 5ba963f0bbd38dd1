/*
 * Drives the PvE screens end to end through Game. Each test logs in with Home, opens a mode,
 * clicks by UI path, and waits for screen lines, tips and socket requests. Battles are awaited
 * through Result. Before a result is dismissed, the test swaps the matching list reply with
 * SetReply, so the screen shown afterwards reflects the fight. Server pushes drive the world
 * boss's live hits and its end.
 */
using UnityEngine;
using Xunit;

/// <summary>PvE: campaign, elite and activity copies, stamina popup, trial tower, world boss.</summary>
public class PveTests
{
	/// <summary>
	/// This is a 17-1 reply. Copy 2's points 2001 and 2002 hold 1 and 3 stars, the 4/6 the campaign
	/// test expects after its fight. The elite info has no attempts left but two to buy. Activity
	/// 300002 has none left and one buy, which is what the buy popups need.
	/// </summary>
	const string Copies = "{\"code\":0,\"content\":{\"normallist\":[{\"copy_id\":\"1\",\"point_id\":\"1001\",\"stars\":\"3\"},{\"copy_id\":\"2\",\"point_id\":\"2001\",\"stars\":\"1\"},{\"copy_id\":\"2\",\"point_id\":\"2002\",\"stars\":\"3\"}],"
		+ "\"elitelist\":[{\"copy_id\":\"1\",\"point_id\":\"5001\",\"stars\":\"3\"},{\"copy_id\":\"1\",\"point_id\":\"5002\",\"stars\":\"2\"}],\"eliteinfo\":{\"remainnums\":\"0\",\"buynums\":\"2\"},"
		+ "\"activitylist\":[{\"activitycopy_id\":\"300001\",\"remainnums\":\"1\",\"buynums\":\"0\"},{\"activitycopy_id\":\"300002\",\"remainnums\":\"0\",\"buynums\":\"1\"}]}}";

	/// <summary>
	/// Builds a tower reply around the given layer and stars. Everything else stays fixed,
	/// including max_tower_id 12, which the sweep panel shows. Tower("7", "0") serves after a won
	/// fight and Tower("10", "1") after a bought attempt.
	/// </summary>
	static string Tower(string layer, string stars)
	{
		return "{\"code\":0,\"content\":{\"usertower\":{\"buystars\":\"2\",\"max_tower_id\":\"12\",\"remainbuyresets\":\"2\",\"remainfreeresets\":\"1\",\"stars\":\"" + stars
			+ "\",\"tower_id\":\"" + layer + "\",\"sweepremainseconds\":\"0\",\"sweeptime\":\"0\",\"mysterydata\":[[\"9001\",\"8\",\"1\",\"0\",\"1\"],[\"9002\",\"10\",\"1\",\"3600\",\"2\"]]}}}";
	}

	/// <summary>
	/// Battles outlast See's default ten seconds, so the result button gets 40 seconds to become
	/// clickable before it is clicked.
	/// </summary>
	static void Result(Game g)
	{
		g.See("^V_Battle/ResultBt \\*", 40);
		g.Click("V_Battle/ResultBt");
	}

	[Fact]
	public void CampaignPicksAChapterAndAStageFightsItAndShowsTheNewStars()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/DuplicateBtn");
			g.See("^V_Duplicate/NormalCopy/CopyName: 第二章 风起云涌");
			g.See("^V_Duplicate/NormalCopy/CopyStars: 1/6");
			// The view opens on the last chapter with no Next button. The button appears once Prev
			// has moved back a chapter.
			Assert.DoesNotMatch("NextBtn", g.Screen);
			g.Click("V_Duplicate/NormalCopy/PrevBtn");
			g.See("^V_Duplicate/NormalCopy/PointNames2: 匪寨头领");
			g.See("^V_Duplicate/NormalCopy/CopyStars: 8/9");
			g.Click("V_Duplicate/NormalCopy/NextBtn");

			g.Click("V_Duplicate/NormalCopy/PointBtns1");
			// Waits for exactly one fight request with difficulty 1. Copies is swapped in only
			// after that, so the screens before the fight still show the shipped stars.
			g.Until(() => g.Sent("^SOCKET 17-2 .*\"copy_id\":\"2\", \"point_id\":\"2002\", \"difficulty\":\"1\"") == 1, "17-2");
			g.Server.SetReply("17-1", Copies);
			Result(g);
			g.See("^V_Duplicate/NormalCopy/PointStars1: 3/3");
			// With Copies in place, copy 2 shows 1 + 3 stars out of 6.
			g.See("^V_Duplicate/NormalCopy/CopyStars: 4/6");
			g.Click("V_Duplicate/ReturnBtn");
			g.See("^V_MainScene/GeneralsBtn \\*");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void EliteAndActivityCopiesFightOrOfferToBuyAttemptsWhenNoneAreLeft()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ActivityBtn");
			g.Click("V_Activity/EliteCopyBtn");
			g.See("^V_DuplicateOther/EliteCopy/RemainNums: 今日剩余次数：3");
			g.Click("V_DuplicateOther/EliteCopy/PointBtns1");
			g.See("^V_ElitePoint/Name: 精英·匪寨大王");
			g.See("^V_ElitePoint/Physical: 12");
			g.Click("V_ElitePoint/FightBtn");
			// The elite fight goes out as 17-3 for point 5002, and Copies then leaves no attempts.
			g.Until(() => g.Sent("^SOCKET 17-3 .*\"copy_id\":\"1\", \"point_id\":\"5002\"") == 1, "17-3");
			g.Server.SetReply("17-1", Copies);
			Result(g);

			g.See("^V_DuplicateOther/EliteCopy/RemainNums: 今日剩余次数：0");
			g.Click("V_DuplicateOther/EliteCopy/PointBtns0");
			g.See("^V_BuyCountTips/Title: 购买精英副本次数");
			g.See("^V_BuyCountTips/BuyNums: 2");
			// With no attempts left, the point opens the buy popup in place of the point view.
			Assert.DoesNotMatch("V_ElitePoint", g.Screen);
			g.Click("V_BuyCountTips/ConfirmBtn");
			g.Tip("购买成功");
			g.See("^V_DuplicateOther/EliteCopy/RemainNums: 今日剩余次数：3");
			Assert.Equal(1, g.Sent("^SOCKET 17-5 "));

			g.Click("V_DuplicateOther/ActivityTabBtn");
			g.See("^V_DuplicateOther/ActivityCopy/CopyNames1: 经验试炼");
			g.Click("V_DuplicateOther/ActivityCopy/CopyBtns1");
			g.See("^V_BuyCountTips/Title: 购买活动副本次数");
			g.Click("V_BuyCountTips/ConfirmBtn");
			g.See("^V_DuplicateOther/ActivityCopy/RemainNums1: 剩余次数：1");
			// Activity 300002 has none left in Copies, so its button offers a buy. 300001 still
			// has one, so its button starts a fight.
			Assert.Equal(1, g.Sent("^SOCKET 17-7 .*\"activitycopy_id\":\"300002\""));
			g.Click("V_DuplicateOther/ActivityCopy/CopyBtns0");
			g.Until(() => g.Sent("^SOCKET 17-4 .*\"activitycopy_id\":\"300001\"") == 1, "17-4");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AFightRefusedForStaminaOffersThePotionToBuyAndUse()
	{
		using (Game g = new Game().Home())
		{
			// The fight request gets a reply with a non-zero code. The test expects that reply to
			// bring up the stamina tip and the potion popup.
			g.Server.SetReply("17-2", "{\"code\":1012,\"content\":{}}");
			// The buy reply inserts user item 50032 of item 10032. The later use request has to
			// name that same 50032.
			g.Server.SetReply("12-3", "{\"code\":0,\"content\":{\"itemlist\":[{\"id\":\"1\",\"item_id\":\"10032\",\"gold\":\"50\",\"buynums\":\"1\",\"maxbuynums\":\"10\",\"maxratio\":\"4\"}],\"purse\":{\"gold\":\"810\"},"
				+ "\"rewards\":{\"itemlist\":[{\"action\":\"insert\",\"id\":\"50032\",\"item_id\":\"10032\",\"type\":\"4\",\"hero_id\":\"0\",\"count\":\"1\"}],\"resource\":{\"final\":{\"gold\":\"810\"}}}}}");
			g.Click("V_GameMenu/DuplicateBtn");
			g.Click("V_Duplicate/NormalCopy/PointBtns0");
			g.Tip("体力不足");
			g.See("^V_NotEnoughTips/Name: 体力药剂： \\+60");
			g.See("^V_NotEnoughTips/CostGold: 50");
			g.See("^V_NotEnoughTips/OwnNums: 0");
			g.Click("V_NotEnoughTips/UseBtn");
			g.Tip("数量不足");
			// Using the potion with none owned is refused without a 13-8.
			Assert.Equal(0, g.Sent("^SOCKET 13-8 "));

			g.Click("V_NotEnoughTips/BuyBtn");
			g.See("^V_NotEnoughTips/OwnNums: 1");
			// The shown price rises from 50 to 100 after one purchase.
			g.See("^V_NotEnoughTips/CostGold: 100");
			Assert.Equal(1, g.Sent("^SOCKET 12-3 .*\"store_id\":\"1\", \"count\":\"1\""));
			g.Click("V_NotEnoughTips/UseBtn");
			g.Tip("恭喜你获得60体力");
			// Stamina may exceed its cap, reading 140 of 100 after the +60 potion.
			g.See("^V_Duplicate/Physical: 140/100");
			Assert.Equal(1, g.Sent("^SOCKET 13-8 .*\"user_item_id\":\"50032\""));
			g.Click("V_NotEnoughTips/CloseBtn");
			// Closing takes a few frames before the popup leaves the screen.
			g.Frames(3);
			Assert.DoesNotMatch("V_NotEnoughTips", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void TrialTowerClimbsAfterAWonFightAndBuysAChallengeWhenNoneIsLeft()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ActivityBtn");
			g.Click("V_Activity/BloodyPalaceBtn");
			g.See("^V_TrialTower/CurrentLayer: 第6层");
			g.See("^V_TrialTower/ScrollBg/PointPrefab\\(Clone\\)\\[2\\]/Name: 术士");
			g.Click("V_TrialTower/ScrollBg/PointPrefab(Clone)/IconBtn");
			// Clicking the first floor sends one 33-2. The tower reply is swapped to layer 7
			// before the result is dismissed.
			g.Until(() => g.Sent("^SOCKET 33-2 .*\"name\":\"骑兵\"") == 1, "33-2");
			g.Server.SetReply("33-1", Tower("7", "0"));
			Result(g);
			g.See("^V_TrialTower/ScrollBg/PointPrefab\\(Clone\\)\\[2\\]/Name: 刀盾手");
			g.See("^V_TrialTower/ScrollBg/PointPrefab\\(Clone\\)/Name: 枪兵");
			g.See("^V_TrialTower/Condition: \\[00ff00\\]战斗回合数不超过8回合");

			g.Click("V_TrialTower/ChallengeBtn");
			g.See("^TipPanel\\(Clone\\)/Content: 花费30钻石可增加1次挑战次数");
			g.Server.SetReply("33-9", Tower("10", "1"));
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.Until(() => g.Sent("^SOCKET 33-9 ") == 1, "33-9");
			// The confirm sends 33-9 but no second 33-2, so buying an attempt starts no fight.
			Assert.Equal(1, g.Sent("^SOCKET 33-2 "));
			// The bought attempt's reply draws the three floors again, not three more.
			g.Settle();
			Assert.DoesNotMatch("PointPrefab\\(Clone\\)\\[3\\]", g.Screen);
			// A fifth floor's reward box lists its drops once, however often it opens.
			g.Click("V_TrialTower/RewardBox/RewardBoxBtn");
			g.Click("V_TrialTower/GetRwardPanel/GetRwardCloseBtn");
			g.Click("V_TrialTower/RewardBox/RewardBoxBtn");
			g.See("^V_TrialTower/GetRwardPanel/Panel/GetRewardItem\\(Clone\\)\\[2\\]/Name: \\[ff7a00\\]将魂");
			Assert.DoesNotMatch("GetRewardItem\\(Clone\\)\\[3\\]", g.Screen);
			g.Click("V_TrialTower/GetRwardPanel/GetRwardCloseBtn");

			g.Click("V_TrialTower/MysteryLayer/MysteryLayerBtn");
			g.See("^V_TrialTower/MysteryLayerPanel/MysteryLayerGrid/MysteryLayerItem\\(Clone\\)\\[1\\]/challengeTimes: 2");
			g.Click("V_TrialTower/MysteryLayerPanel/MysteryLayerGrid/MysteryLayerItem(Clone)/challengeBtn");
			// Challenging a mystery floor leaves a count of one. The mystery panel closes and a
			// battle follows.
			g.See("^V_TrialTower/MysteryLayer/MysteryLayerCount: 1");
			Assert.Equal(1, g.Sent("^SOCKET 33-7 .*\"name\":\"神秘守卫\""));
			Assert.DoesNotMatch("MysteryLayerItem", g.Screen);
			Result(g);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void TrialTowerSweepsFinishesAndResets()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ActivityBtn");
			g.Click("V_Activity/BloodyPalaceBtn");
			g.See("^V_TrialTower/CurrentLayer: 第6层");
			g.Click("V_TrialTower/SweepBtn");
			g.See("^V_TrialTower/SweepPanel/SweepMaxLayer: 12");
			g.Click("V_TrialTower/SweepPanel/SweepConfirmBtn");
			// The class [23] accepts either 00:02 or 00:03 on the cooldown.
			g.See("^V_TrialTower/SweepCoolTime: 00:0[23]:");
			// The sweep request carries max floor 12 from the shipped tower state.
			Assert.Equal(1, g.Sent("^SOCKET 33-3 .*\"max_tower_id\":\"12\""));
			g.Click("V_TrialTower/CancelSweepBtn");
			g.Tip("扫荡的奖励已经发送到领奖中心");
			// Cancelling ends the sweep at layer 9, and the cooldown line goes away.
			g.See("^V_TrialTower/CurrentLayer: 第9层");
			Assert.DoesNotMatch("SweepCoolTime", g.Screen);

			g.Click("V_TrialTower/FinishBtn");
			g.See("^TipPanel\\(Clone\\)/Content: 立即完成将花费你3钻石");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			// Finishing for diamonds moves straight to floor 12.
			g.See("^V_TrialTower/CurrentLayer: 第12层");
			g.See("^V_TrialTower/ScrollBg/PointPrefab\\(Clone\\)\\[2\\]/Name: 禁军");

			g.Click("V_TrialTower/ResetBtn");
			g.See("^TipPanel\\(Clone\\)/Content: 重置将恢复你的挑战次数");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.Tip("重置成功");
			// The reset uses up the free reset, leaving 0, and the floor list starts again from
			// the first floor.
			g.See("^V_TrialTower/FreeReset: 剩余免费重置次数：0");
			g.See("^V_TrialTower/ScrollBg/PointPrefab\\(Clone\\)/Name: 山贼");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void WorldBossInspiresRevivesAttacksAndShowsTheLiveHitsAndTheEnd()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ActivityBtn");
			g.Click("V_Activity/AttackOnMonsterBtn");
			g.See("^V_BossFight/DuringFight/BossHp: 4500000/6000000");
			// The 2.00% is the score against the boss's full hp: 120000 / 6000000 = 0.02.
			g.See("^V_BossFight/DuringFight/FightScore: 120000\\(2.00%\\)");
			g.Click("V_BossFight/DuringFight/FightAutoBtn");
			g.Tip("达到Vip5才能自动攻击！");
			g.Click("V_BossFight/DuringFight/CoinBtn");
			g.Tip("鼓舞成功，攻击加成5%！");
			g.See("^V_BossFight/PlayerCoins: 120000");
			Assert.Equal(1, g.Sent("^SOCKET 35-3 .*\"type\":\"copper\""));
			g.Click("V_BossFight/DuringFight/ReliveBtn");
			g.See("^V_BossFight/PlayerGold: 830");

			// This is a live hit pushed by the server. The shown hp is the pushed currenthp,
			// 4371200, and not 4500000 minus the 8800 damage, which would be 4491200.
			g.Server.Push("35-2", "{\"code\":0,\"content\":{\"damage\":\"8800\",\"nickname\":\"李浩然\",\"currenthp\":\"4371200\"}}");
			g.See("^V_BossFight/DuringFight/BossHp: 4371200/6000000");
			// The damage line is matched anywhere on the screen, without a path anchored at the
			// line start.
			g.See("/BossDamage: -8800");
			g.Click("V_BossFight/DuringFight/FightBtn");
			g.See("^V_BossFight/DuringFight/FightCount: 4");
			// The cooldown is expected to read between 20 and 39 seconds.
			g.See("^V_BossFight/DuringFight/FightBtnText: 00:00:[23]\\d");
			Assert.Equal(1, g.Sent("^SOCKET 35-2 .*\"bossfight_id\":\"12\""));
			Result(g);

			// The end-of-fight reply is set before the finish push, so any 35-6 sent after the
			// push gets ranking 4 and the reward data the finish panel shows.
			g.Server.SetReply("35-6", "{\"code\":0,\"content\":{\"bossinfo\":{\"status\":\"finished\"},\"rewarddata\":\"1|0|50000,1|7|200\",\"userbossfight\":{\"attacks\":\"4\",\"damages\":\"126500\",\"ranking\":\"4\",\"remainseconds\":\"0\",\"buffremainseconds\":\"0\",\"damagebuff\":\"10\",\"revivegolds\":\"20\"}}}");
			g.Server.Push("35-1", "{\"code\":0,\"content\":{\"bossinfo\":{\"status\":\"finished\",\"lastfight\":[\"10002\",\"李浩然\"]}}}");
			g.See("^V_BossFight/FinishPanel/FinishName: 李浩然击杀了魔神");
			g.See("^V_BossFight/FinishPanel/FinishRank: 第4名");
			g.See("^V_BossFight/FinishPanel/FinishCoins: 50000");
			g.Click("V_BossFight/FinishPanel/FinishComfirm");
			// Confirming the finish panel returns to the activity screen, where the boss button is
			// clickable again.
			g.See("^V_Activity/AttackOnMonsterBtn \\*");
			Assert.Empty(EngineHost.Errors);
		}
	}
}
