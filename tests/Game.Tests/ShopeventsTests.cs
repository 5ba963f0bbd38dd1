/*
 * Drives the running game through the shop, the daily reward screens and the events hub with
 * scripted clicks, and checks both what appears on screen and what the client sends out. Each test
 * builds its own Game, usually already at the home screen. Some tests edit a canned server reply
 * before the click that triggers it, to reach a state the default replies never produce. Shows,
 * Settle and Event are shared helpers, and every full flow ends by asserting that
 * EngineHost.Errors is empty.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Shop and daily rewards (jobs 51-56) and the events hub (jobs 57-68).</summary>
public class ShopeventsTests
{
	/// <summary>
	/// Path prefix of the hub's icon list. Item(Clone)[i] selects the i-th icon, and the icon order
	/// decides which panel each test reaches.
	/// </summary>
	const string Icons = "V_WonderfulActivity/ScrollView/";

	// Waits for "path: text" (text is a pattern) on the screen.
	static void Shows(Game g, string path, string text)
	{
		// Only the path is escaped, so the text stays a pattern. A literal "?" or "." in expected
		// text needs its own escape, as the trader confirmation below does. The ^ and $ anchors
		// require the whole screen line to match, so "280" would not match "2800".
		g.See("^" + Regex.Escape(path) + ": " + text + "$");
	}

	// Lets the server see anything the last click sent.
	static void Settle(Game g)
	{
		// The 300 ms sleep followed by 5 frames comes before assertions that count messages as
		// exactly zero or one. A late send would otherwise escape the count and make such an
		// assertion pass too early.
		Thread.Sleep(300);
		g.Frames(5);
	}

	// Home → events hub → the panel of icon i (the order of 38-1.json).
	static Game Event(int i)
	{
		// With i = 0 no icon is clicked, so the hub's default panel stays open;
		// MonthSignClaimsTodayButNotAFutureDay relies on this.
		Game g = new Game().Home();
		g.Click("V_MainScene/WonderfulActivityBtn");
		if (i > 0) g.Click(Icons + "Item(Clone)[" + i + "]/IconBtn");
		return g;
	}

	[Fact]
	public void RecruitDrawsOneHeroThenTenFromTheGodCard()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ShopBtn");
			Shows(g, "V_Shop/CardObj/MidCardPrice", "280");
			g.Click("V_Shop/CardObj/CardBtns0");
			Shows(g, "V_ShopCard/OneRewardObj/OneCard/HeroName", ".*赵云");
			// The single-draw button must send exactly one 12-2 with store_id 1 and count 1.
			Assert.Equal(1, g.Sent("^SOCKET 12-2 .*\"store_id\":\"1\", \"count\":\"1\""));
			Shows(g, "V_Shop/Gold", "740");
			g.Click("V_ShopCard/ViewHeroBtn");
			Shows(g, "V_HeroInfo/HeroIntro", "常山赵子龙.*");
			g.Click("V_HeroInfo/CloseBtn");
			g.Click("V_ShopCard/CloseBtn");

			g.Click("V_Shop/CardObj/CardBtns2");
			Shows(g, "V_Shop/GodCardObj/TenGodPrice", "26800");
			// Appending an insert action for hero 10007 to the canned 12-2 reply's list gives the
			// ten-draw a second card. Without it the HeroCard(Clone)[1] checked below would not be
			// filled.
			g.Server.SetReply("12-2", Game.Reply("12-2")
				.Replace("]}}}", ",{\"action\":\"insert\",\"id\":\"90005\",\"hero_id\":\"10007\",\"quantity\":\"1\"}]}}}"));
			g.Click("V_Shop/GodCardObj/TenGodCard");
			Shows(g, "V_ShopCard/MupParent/HeroCard(Clone)[1]/Name", ".*诸葛亮");
			Shows(g, "V_ShopCard/Price", "26800");
			// The ten-draw uses store_id 3 with count 10, unlike the single draw's store_id 1 and
			// count 1.
			Assert.Equal(1, g.Sent("^SOCKET 12-2 .*\"store_id\":\"3\", \"count\":\"10\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ItemPricesRiseWithEachUnitUpToTheLimitAndGiftPacksShowTheirContents()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/ShopBtn");
			Shows(g, "V_Shop/CardObj/MidCardPrice", "280");
			g.Click("V_Shop/Btns1");
			g.Click("V_Shop/Grid/0/BuyBtn");
			string d = "V_Shop/BuyPropItemParent/BuyPropItem(Clone)/";
			// Two ten-steps leave the count at 10, not 20, so a cap applies; the price for 10
			// shows 1700.
			g.Click(d + "PropAddTenBtn");
			g.Click(d + "PropAddTenBtn");
			Shows(g, d + "BuyPropNums", "10");
			Shows(g, d + "PropPrice", "1700");
			// Stepping down ten from 10 and then adding two ends at a count of 3, which matches
			// the count "3" sent in 12-3 and the price of 300.
			g.Click(d + "PropDecTenBtn");
			g.Click(d + "PropAddBtn");
			g.Click(d + "PropAddBtn");
			Shows(g, d + "PropPrice", "300");
			g.Click(d + "PropConfirmBtn");
			g.See("^SystemTips\\(Clone\\)/Tips: 购买成功");
			// After buying 3 units the row's tip reports 7 more purchases today, and the next
			// unit's price has moved to 200.
			Shows(g, "V_Shop/Grid/0/MaxNumTip", "今日还可购买7次");
			Shows(g, "V_Shop/Grid/0/Price", "200");
			Shows(g, "V_Shop/Gold", "560");
			Assert.Equal(1, g.Sent("^SOCKET 12-3 .*\"store_id\":\"1\", \"count\":\"3\""));

			// The red tip on the gift tab shows 1 before the pack is bought. After the purchase
			// the RedTips2 line must be gone from the screen entirely.
			Shows(g, "V_Shop/RedTips2", "1");
			g.Click("V_Shop/Btns2");
			g.Click("V_Shop/Grid/0/IconBtn");
			Shows(g, "V_GiftPreview/Grid/icon1/Name", ".*强化石");
			g.Click("V_GiftPreview/CloseBtn");
			g.Click("V_Shop/Grid/0/BuyBtn");
			Shows(g, "V_Shop/BuyGiftObj/GiftName", "新手礼包");
			g.Click("V_Shop/BuyGiftObj/GiftConfirmBtn");
			Shows(g, "V_Shop/Grid/0/BuyBtnLabel", "已售罄");
			// The screen is matched as a whole, so no line may mention RedTips2 once the only
			// unbought pack is sold out.
			Assert.DoesNotMatch("RedTips2", g.Screen);
			Shows(g, "V_Shop/Copper", "145000");
			Assert.Equal(1, g.Sent("^SOCKET 12-4 .*\"store_id\":\"21\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void DailyTaskChestIsClaimedOnlyWhenCompleted()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/TaskBtn");
			Shows(g, "V_Task/ScrollView/TaskItem(Clone)[1]/Progress", "进度：1/2");
			Shows(g, "V_Task/CurScore", "40/");
			// Box 1 needs 60 points but the score is 40. Its reward button is clicked anyway, and
			// the later assertion of a single 16-2 shows that this click must send nothing.
			g.Click("V_Task/BoxBtn1");
			Shows(g, "V_Task/RewardObj/NeedIntegral", "达到60积分可以领取");
			g.Click("V_Task/RewardObj/RewardBtn");
			g.Click("V_Task/BoxBtn0");
			Shows(g, "V_Task/RewardObj/parentItem/item(Clone)[1]/Name", ".*刷新令");
			// The canned reply says "completed". Rewriting it to "finished" makes the list that is
			// fetched again after the claim show box 0 as already taken.
			g.Server.SetReply("16-1", Game.Reply("16-1")
				.Replace("\"completed\"", "\"finished\""));
			g.Click("V_Task/RewardObj/RewardBtn");
			Shows(g, "V_Task/RewardObj2/ItemIcon/Item(Clone)/Nums", "10000");
			// The claim triggers a second 16-1 listing. The test waits for it and settles before
			// reopening box 0, so the claimed status comes from the refreshed list.
			g.Until(() => g.Sent("^SOCKET 16-1 ") == 2, "list again");
			Settle(g);
			g.Click("V_Task/BoxBtn0");
			Shows(g, "V_Task/RewardObj/comStatu", "已领取");
			// Exactly one 16-2 in total, and it carries dailyscore_id 1, so the locked box 1 never
			// produced a claim.
			Assert.Equal(1, g.Sent("^SOCKET 16-2 .*\"dailyscore_id\":\"1\""));
			Assert.Equal(1, g.Sent("^SOCKET 16-2 "));

			g.Click("V_Task/ExitBtn");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void SignInAndLoginDaysClaimTheirDay()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/SignInBtn");
			Shows(g, "V_SignIn/Grid/item2/Name", "签到第3天");
			// Days 0 and 2 must not show a receive button line with the trailing asterisk marker,
			// so only day 1, sent as day 2, is claimable.
			Assert.DoesNotMatch("item0/ReceiveBtn|item2/ReceiveBtn \\*", g.Screen);
			g.Click("V_SignIn/Grid/item1/ReceiveBtn");
			Shows(g, "V_SignIn/SignInRewardMC(Clone)/Grid/icon/Nums", "8000");
			Assert.Equal(1, g.Sent("^SOCKET 30-3 .*\"day\":\"2\""));
			g.Click("V_SignIn/SignInRewardMC(Clone)/ConfirmBtn");
			g.Click("V_SignIn/CloseBtn");
			// The home coin total is read after the popup and panel are closed, so the 8000 reward
			// must already be reflected.
			Shows(g, "V_PeopleInfo/Coin", "133000");

			g.Click("V_MainScene/LoginDayBtn");
			g.Click("V_LoginDays/Grid/item1/ReceiveBtn");
			Shows(g, "V_LoginDays/SignInRewardMC(Clone)/Grid/icon/Nums", "200");
			Assert.Equal(1, g.Sent("^SOCKET 30-2 .*\"day\":\"2\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LevelGiftClaimsItsLevelAndClosesToHome()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/LevelGiftBtn");
			Shows(g, "V_LevelGift/Grid/item2/Name", "等级达到70级");
			// The same rule as the sign-in grid: only the middle row, level 60, offers a claim.
			Assert.DoesNotMatch("item0/ReceiveBtn|item2/ReceiveBtn \\*", g.Screen);
			g.Click("V_LevelGift/Grid/item1/ReceiveBtn");
			Shows(g, "V_LevelGift/SignInRewardMC(Clone)/Grid/icon/Nums", "20000");
			g.Got("^SOCKET 31-2 .*\"level\":\"60\"");
			// Once level 60 is claimed, its receive button must disappear from the screen.
			Assert.DoesNotMatch("item1/ReceiveBtn", g.Screen);
			g.Click("V_LevelGift/SignInRewardMC(Clone)/ConfirmBtn");
			g.Click("V_LevelGift/CloseBtn");
			Shows(g, "V_PeopleInfo/Coin", "135000");
			// Closing the panel returns home, where the level gift button line still carries the
			// asterisk marker.
			g.See("^V_MainScene/LevelGiftBtn \\*");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LockedSystemsShowTheLevelTheyNeed()
	{
		using (Game g = new Game())
		{
			// Lowering the level from 60 to 5 in the 11-1 reply, before Home runs, puts both the
			// task screen and the mystical shop below their unlock levels.
			g.Server.SetReply("11-1", Game.Reply("11-1")
				.Replace("\"level\":\"60\"", "\"level\":\"5\""));
			g.Home();
			g.Click("V_MainScene/TaskBtn");
			g.See("^SystemTips\\(Clone\\)/Tips: 8级开放");
			g.Click("V_MainScene/WonderfulActivityBtn");
			g.Click(Icons + "Item(Clone)[2]/IconBtn");
			g.See("/Tips: 神秘商店要达到16级才能开启");
			Settle(g);
			// Locked systems must only show a tip; neither the task list request nor the shop
			// request may go out, even after settling.
			Assert.Equal(0, g.Sent("^SOCKET (16-1|38-4) "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void EventsListShowsOpenEventsAndSwapsPanels()
	{
		using (Game g = Event(7))
		{
			Shows(g, "V_WelfareActivity/Title", "冬季福利活动");
			Shows(g, "V_WelfareActivity/ActivityTime", "2026-12-11 22:40至2026-12-18 21:20");
			// Opening icon 7 replaces the default month sign panel rather than stacking on top of
			// it.
			Assert.Null(GameObject.Find("V_MonthSign"));
			// The hub lists fewer than 15 icons, so the Item(Clone)[15] line must be absent.
			Assert.DoesNotMatch("Item\\(Clone\\)\\[15\\]", g.Screen);
			g.Click(Icons + "Item(Clone)[12]/IconBtn");
			g.Until(() => GameObject.Find("V_SearchTreasure") != null, "treasure panel");
			// Two extra frames after the treasure panel appears give the old welfare panel time to
			// be removed before its absence is checked.
			g.Frames(2);
			Assert.Null(GameObject.Find("V_WelfareActivity"));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void MonthSignClaimsTodayButNotAFutureDay()
	{
		using (Game g = Event(0))
		{
			string day = "V_MonthSign/ItemGrid/item(Clone)";
			// Day index 6 is in the future, so its dialog shows a plain confirm label and
			// confirming sends no claim. Day 5 is today and shows the claim label.
			g.Click(day + "[6]/Button");
			Shows(g, "V_MonthSign/InstructionPanel/ConfirmBtnText", "确  定");
			g.Click("V_MonthSign/InstructionPanel/ConfirmBtn");
			g.Click(day + "[5]/Button");
			Shows(g, "V_MonthSign/InstructionPanel/InsName", "经验药水");
			Shows(g, "V_MonthSign/InstructionPanel/ConfirmBtnText", "领  取");
			g.Click("V_MonthSign/InstructionPanel/ConfirmBtn");
			Shows(g, "V_MonthSign/RewardMC(Clone)/Grid/icon/Nums", "5");
			Shows(g, "V_MonthSign/SigninDay", "6");
			Assert.Equal(1, g.Sent("^SOCKET 38-3 .*\"day\":\"6\""));
			// Two 38-3 messages go out in all, and only one carries day 6, so confirming the
			// future day's dialog adds no claim of its own.
			Assert.Equal(2, g.Sent("^SOCKET 38-3 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void VipWelfareIsClaimedOnceAndShowsThePrivileges()
	{
		using (Game g = Event(1))
		{
			Shows(g, "V_VIPWelfare/VIPLevel", "VIP3  每日福利");
			Shows(g, "V_VIPWelfare/ScrollView/Item(Clone)[2]/Name", ".*强化石");
			g.Click("V_VIPWelfare/GetRewardBtn");
			Shows(g, "V_VIPWelfare/text1", "已领取");
			Shows(g, "V_VIPWelfare/RewardMC(Clone)/Grid/icon/Nums", "20000");
			// After claiming, the reward button line with the asterisk marker must be gone, so the
			// claim can happen only once.
			Assert.DoesNotMatch("GetRewardBtn \\*", g.Screen);
			Assert.Equal(1, g.Sent("^SOCKET 38-2 .*\"draw\":\"1\""));
			g.Click("V_VIPWelfare/LookVIPBtn");
			Shows(g, "V_VIP/PercentNum", "0/1000");
			Shows(g, "V_VIP/Table/item3/LevelDes", "每日可购买2次神秘层.*");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void MysticalShopAndTraderExchangeUntilARowIsSoldOut()
	{
		using (Game g = Event(2))
		{
			Shows(g, "V_MysticalShop/refreshInfo", ".*免费刷新.*3.*");
			g.Click("V_MysticalShop/Grid/0/ExchangeBtn");
			Shows(g, "V_MysticalShop/Grid/0/text1", "已兑换");
			Shows(g, "V_MysticalShop/RewardMC(Clone)/Grid/icon/Name", ".*关羽碎片");
			Assert.Equal(1, g.Sent("^SOCKET 38-4 .*\"sl\":\"2\", \"index\":\"0\""));
			g.Click("V_MysticalShop/RefineBtn");
			g.Click("V_Refine/MysticShopBtn");
			// Returning from the refine screen must load the shop again with sl 1, the second such
			// request. The row then shows 1 exchange left.
			g.Until(() => g.Sent("^SOCKET 38-4 .*\"sl\":\"1\"") == 2, "shop again");
			Shows(g, "V_MysticalShop/Grid/0/ExchangeCount", "兑换次数:1");
			// Only one 38-3 went out, the default month sign panel's own, so nothing on the
			// mystical shop path sends 38-3.
			Assert.Equal(1, g.Sent("^SOCKET 38-3 "));

			g.Click(Icons + "Item(Clone)[3]/IconBtn");
			Shows(g, "V_MysticalPeople/HasOpenPanel/OpenJadesoul", "300");
			g.Click("V_MysticalPeople/HasOpenPanel/Grid/Item(Clone)/ChangeBtn");
			// The trader row reaches 0 exchanges left, and its change button must then vanish.
			Shows(g, "V_MysticalPeople/HasOpenPanel/Grid/Item(Clone)/Max", "兑换次数:0");
			Shows(g, "V_MysticalPeople/RewardMC(Clone)/Grid/icon/Name", ".*诸葛亮碎片");
			Assert.DoesNotMatch("Item\\(Clone\\)/ChangeBtn", g.Screen);
			g.Click("V_MysticalPeople/HasOpenPanel/BuyForeverBtn");
			// The "?" is escaped because Shows treats text as a pattern.
			Shows(g, "TipPanel(Clone)/Content", "你确定要花费2000钻石购买永久召唤吗\\?");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			g.Got("^SOCKET 38-5 .*\"type\":\"2\"");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void MonthCardClaimsDailyAndItsPurchaseNeverCompletes()
	{
		using (Game g = Event(4))
		{
			Shows(g, "V_MonthGift/Residue", "25");
			// Console.Error is redirected into a StringWriter so the billing call the client
			// writes there can be awaited. The finally block restores the original writer even
			// when the wait fails.
			StringWriter log = new StringWriter();
			TextWriter err = System.Console.Error;
			System.Console.SetError(log);
			try
			{
				g.Click("V_MonthGift/BuyBtn");
				g.Click("V_MonthGift/BuyWindow/BuyConfirmBtn");
				g.Until(() => log.ToString().Contains("_buyEldaRaSDK({\"id\":\"20261213000001\""), "billing call");
			}
			finally { System.Console.SetError(err); }
			// The purchase first creates one HTTP order for the month card product, and a 38-7 is
			// received afterwards.
			Assert.Equal(1, g.Sent("^HTTP order/create .*\"product_id\":\"it:yueka\""));
			g.Got("^SOCKET 38-7 ");
			// The card panel is reopened through home and the hub, so the daily claim below runs
			// on a freshly loaded panel.
			g.Click("V_GameMenu/HomeBtn");
			Shows(g, "V_PeopleInfo/Gold", "860");
			g.Click("V_MainScene/WonderfulActivityBtn");
			g.Click(Icons + "Item(Clone)[4]/IconBtn");

			g.Click("V_MonthGift/RecieveBtn");
			Shows(g, "V_MonthGift/RecieveBtn/text1", "已经领取");
			Shows(g, "V_MonthGift/RewardMC(Clone)/Grid/icon/Nums", "100");
			Assert.Equal(1, g.Sent("^SOCKET 38-7 .*\"type\":\"3\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void WeekendShopExchangeUpdatesTheRowAndShowsTheReward()
	{
		using (Game g = Event(5))
		{
			string row = "V_WeekenShop/HasOpenPanel/Grid2/Item2(Clone)";
			Shows(g, row + "[2]/Name", "黄忠碎片");
			// Rows are 1-based in the path but sent with their own index, so row [2] is exchanged
			// with index 2 in 38-8.
			Shows(g, row + "[1]/NeedType", "钻石：");
			g.Click(row + "[2]/ChangeBtn");
			Shows(g, "V_WeekenShop/RewardPanel/RewardName", "黄忠碎片");
			Shows(g, row + "[2]/Max", "兑换次数:0");
			// With its exchange count at 0, row 2 must lose its change button.
			Assert.DoesNotMatch("Item2\\(Clone\\)\\[2\\]/ChangeBtn", g.Screen);
			Assert.Equal(1, g.Sent("^SOCKET 38-8 .*\"type\":\"2\", \"index\":\"2\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LimitedHeroShowsTheRankingAndAFreeDrawGivesAHero()
	{
		using (Game g = Event(6))
		{
			Shows(g, "V_LimitHero/RankGrid/RankItem(Clone)[1]/name", "2.孙尚香");
			Shows(g, "V_LimitHero/RankRewards0", "关羽、刷新令");
			Shows(g, "V_LimitHero/heroName", "关羽");
			g.Click("V_LimitHero/NextBtn");
			Shows(g, "V_LimitHero/heroName", "诸葛亮");
			g.Click("V_LimitHero/FreeGetBtn");
			Shows(g, "V_LimitHero/rewardMC(Clone)/Grid/icon/Name", ".*关羽");
			Assert.Equal(1, g.Sent("^SOCKET 38-9 .*\"type\":\"2\""));
			// At the event's end, with the free draw used, the countdowns ask for no refresh.
			g.Server.SetReply("38-9", Game.Reply("38-9").Replace("\"remaintime\":\"437000\"", "\"remaintime\":\"0\"")
				.Replace("\"freestatus\":\"true\"", "\"freestatus\":\"false\""));
			// Clicking icon 5 and then icon 6 reloads the limited hero panel, so it picks up the
			// edited 38-9 reply with zero time left and the free draw used.
			g.Click(Icons + "Item(Clone)[5]/IconBtn");
			g.Click(Icons + "Item(Clone)[6]/IconBtn");
			Shows(g, "V_LimitHero/RemainTime", "0天0小时0分0秒");
			Settle(g);
			// After settling, no type 4 request may have gone out while the countdown sits at
			// zero.
			Assert.Equal(0, g.Sent("^SOCKET 38-9 .*\"type\":\"4\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LimitedExchangeSpendsBagMaterialsForTheTarget()
	{
		using (Game g = Event(8))
		{
			string row = "V_LimitExchange/ItemGrid/item0/";
			// "3/2" means 3 held against 2 needed. The exchange spends 2, leaving "1/2", and the
			// row's exchange times then read 4.
			Shows(g, row + "ItemParent/item0/Nums", "3/2");
			Shows(g, "V_LimitExchange/ItemGrid/item1/ItemParent/item0/Nums", "3/3");
			g.Click(row + "ExchangeBtn");
			Shows(g, "V_OnlineRewardPopup/Title", "兑换成功");
			Shows(g, "V_OnlineRewardPopup/Grid/icon0/Name", ".*关羽");
			Shows(g, row + "ExchangeTimes", "4");
			Shows(g, row + "ItemParent/item0/Nums", "1/2");
			// The request names the exchange type herosoul and row index 0.
			Assert.Equal(1, g.Sent("^SOCKET 38-12 .*\"type\":\"3\", \"exchangetype\":\"herosoul\", \"index\":\"0\""));
			g.Click("V_OnlineRewardPopup/ConfirmBtn");
			g.Click("V_LimitExchange/PreviewBtn");
			Shows(g, "V_LimitExchange/RewardPreview/TreasureGrid/treasure1/Name", ".*精良宝箱");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LoginEventClaimsAReachedDayOnly()
	{
		using (Game g = Event(9))
		{
			string row = "V_TotalLoginReward/Grid/Item(Clone)";
			Shows(g, row + "/RecieveBtnText", "已领取");
			Shows(g, row + "[3]/DayText", "登陆5天礼包");
			// The optional [3] in the pattern checks both the first row, which is already claimed,
			// and row 3, a day not yet reached, for the receive button marker.
			Assert.DoesNotMatch("Item\\(Clone\\)(\\[3\\])?/RecieveBtn \\*", g.Screen);
			g.Click(row + "[1]/RecieveBtn");
			Shows(g, row + "[1]/RecieveBtnText", "已领取");
			Shows(g, "V_TotalLoginReward/rewardMC(Clone)/Grid/icon/Nums", "100");
			Assert.Equal(1, g.Sent("^SOCKET 38-14 .*\"type\":\"2\", \"index\":\"2\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void StaminaMealIsEatenOnce()
	{
		using (Game g = Event(10))
		{
			g.Click("V_AddPhysical/EatingBtn");
			g.See("/Tips: 获得50点体力");
			// The test waits until no screen line mentions EatingBtn, so the meal can be eaten
			// only once, before going home to read stamina.
			g.Until(() => !g.Screen.Contains("EatingBtn"), "meal gone");
			g.Click("V_GameMenu/HomeBtn");
			// Stamina may show above its cap of 100 after the meal's 50 points.
			Shows(g, "V_PeopleInfo/Physical", "130/100");
			Assert.Equal(1, g.Sent("^SOCKET 38-16 .*\"type\":\"2\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void GrowthFundPaysReachedLevelsAndIsBoughtWhenNotYet()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/WonderfulActivityBtn");
			g.Click(Icons + "Item(Clone)[11]/IconBtn");
			Shows(g, "V_GrowthProject/Grid/0/ButtonText", "已领取");
			// Row 2 has no button at all: it is neither claimable nor claimed yet.
			Assert.DoesNotMatch("Grid/2/Button", g.Screen);
			g.Click("V_GrowthProject/Grid/1/Button");
			Shows(g, "V_GrowthProject/Grid/1/ButtonText", "已领取");
			Shows(g, "V_GrowthProject/RewardMC(Clone)/Grid/icon/Nums", "800");
			Assert.Equal(1, g.Sent("^SOCKET 38-17 .*\"type\":\"3\", \"index\":\"1\""));

			// This reply replaces the fund list with an unbought fund where no level can be drawn.
			// Clicking icon 10 and then icon 11 reloads the panel with it, and no row may then
			// show a button.
			g.Server.SetReply("38-17", "{\"code\":0,\"content\":{\"tag\":\"1\",\"isbuy\":\"false\",\"growthlist\":[{\"level\":\"30\",\"gold\":\"500\",\"candraw\":\"false\"},{\"level\":\"50\",\"gold\":\"800\",\"candraw\":\"false\"}]}}");
			g.Click(Icons + "Item(Clone)[10]/IconBtn");
			g.Click(Icons + "Item(Clone)[11]/IconBtn");
			Shows(g, "V_GrowthProject/Grid/1/LevelText2", "达到50级可领取800钻石");
			Assert.DoesNotMatch("Grid/\\d/(Button|ButtonText)", g.Screen);
			g.Click("V_GrowthProject/BuyBtn");
			Shows(g, "TipPanel(Clone)/Content", "确定花费1000钻石购买成长计划？");
			// The reply for the confirm click is set after the dialog opens and before confirming,
			// so the panel list load above still used the unbought reply.
			g.Server.SetReply("38-17", "{\"code\":0,\"content\":{\"tag\":\"2\",\"isbuy\":\"true\",\"purse\":{\"gold\":\"0\"}}}");
			g.Click("TipPanel(Clone)/ConfirmBtn");
			Shows(g, "V_GrowthProject/text1", "已购买");
			Assert.DoesNotMatch("BuyBtn \\*", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void HuntSoulTaskNeedsTheHuntSoulLevel()
	{
		using (Game g = new Game())
		{
			// At level 42 task id 7 is listed, but its go button answers with a 45-level tip
			// instead of opening anything.
			g.Server.SetReply("11-1", Game.Reply("11-1").Replace("\"level\":\"60\"", "\"level\":\"42\""));
			g.Server.SetReply("16-1", Game.Reply("16-1").Replace("\"dailytask_id\":\"10\"", "\"dailytask_id\":\"7\""));
			g.Home();
			g.Click("V_MainScene/TaskBtn");
			g.Click("V_Task/ScrollView/TaskItem(Clone)[2]/goBtn");
			g.See("/Tips: 45级开放");
		}
	}

	[Fact]
	public void TraderAsksForItsStateWithType1()
	{
		using (Game g = Event(3))
		{
			Shows(g, "V_MysticalPeople/HasOpenPanel/OpenJadesoul", "300");
			// Opening the trader panel sends exactly one 38-5, and it uses type 1.
			Assert.Equal(1, g.Sent("^SOCKET 38-5 .*\"type\":\"1\""));
		}
	}

	[Fact]
	public void LimitedExchangeTitlesTheTreasureRows()
	{
		using (Game g = Event(8))
		{
			// Row item2 of the limited exchange grid is titled as the treasure exchange row.
			Shows(g, "V_LimitExchange/ItemGrid/item2/Title", "宝物兑换");
		}
	}
}
