/*
 * Each test starts a Game, most of them at the home screen, then clicks and types by UI path and
 * checks the printed screen with regexes. A screen line reads the path, then " *" when the object
 * is clickable, then ": " and its text. Sent counts the logged requests matching a pattern, and
 * socket requests are logged as "SOCKET <code> <json>" with the JSON as the client sent it, so
 * patterns follow the client's spacing. A path step such as "RewardItem(Clone)[1]" names the
 * second active child of that name, which is why the regexes escape brackets and parentheses. Most
 * tests end by asserting that EngineHost.Errors is empty.
 */
using UnityEngine;
using Xunit;

/// <summary>Profile, online reward, gift code, atlas, bag and equipment bag, strengthening, detail pop-ups.</summary>
public class BagTests
{
	[Fact]
	public void ProfileRefusesAnEmptyNameThenRenames()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_PeopleInfo/BgClick");
			g.See("^V_UserInfo/Exp: 1200/74420$");
			g.See("^V_UserInfo/JadeSoul: 300$");
			g.Click("V_UserInfo/OpenChangeNameBtn");
			g.Click("V_UserInfo/ChangeNameObj/ChangeNameBtn");
			g.Tip("名字不能为空");
			// The empty name is refused before any 11-2 request goes out, so the server has logged
			// none.
			Assert.Equal(0, g.Sent("^SOCKET 11-2 "));

			g.Type("V_UserInfo/ChangeNameObj/ChangeName", "龙胆子龙");
			g.Click("V_UserInfo/ChangeNameObj/ChangeNameBtn");
			g.Tip("更名成功");
			// The leading ".*" lets the label carry other text before the new name.
			g.See("^V_UserInfo/Name: .*龙胆子龙$");
			Assert.Equal(1, g.Sent("^SOCKET 11-2 .*\"nickname\":\"龙胆子龙\""));
			g.Click("V_UserInfo/CloseBtn");
			g.See("^V_PeopleInfo/Name: .*龙胆子龙$");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void OnlineRewardClaimsTheReadyGiftAndWaitsForTheNext()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_PeopleInfo/OnlineRewardBtn");
			g.See("^V_OnlineReward/LeftTime: 可领取");
			g.See("^V_OnlineReward/Grid/RewardItem\\(Clone\\)\\[1\\]/Name: .*精炼石");
			g.Click("V_OnlineReward/ReceiveBtn");
			g.See("^rewardMC\\(Clone\\)/Grid/icon/Nums: 5000");
			g.See("^rewardMC\\(Clone\\)/Grid/icon\\[1\\]/Name: .*精炼石");
			g.See("^V_PeopleInfo/Coin: 130000");
			// The countdown can tick while the checks run, so both 10:00 and any 09:5x second are
			// accepted.
			g.See("^V_PeopleInfo/OnlineRewardBtn/LeftTime: 00:(10:00|09:5\\d)");
			Assert.Equal(1, g.Sent("^SOCKET 37-2 .*\"id\":\"1\""));

			// The next gift is not due yet; its hero and pet icons open their detail pop-ups.
			g.Click("rewardMC(Clone)/ConfirmBtn");
			g.Click("V_PeopleInfo/OnlineRewardBtn");
			g.See("^V_OnlineReward/LeftTime: 00:(10:00|09:5\\d)");
			g.Click("V_OnlineReward/ReceiveBtn");
			g.Tip("领取时间未到");
			// Still only the first 37-2 request: the early claim is refused without asking the
			// server.
			Assert.Equal(1, g.Sent("^SOCKET 37-2 "));
			// The second and third clones of RewardItem are indexed [1] and [2], as Walk numbers
			// repeated names among active children.
			g.Click("V_OnlineReward/Grid/RewardItem(Clone)[1]/IconBtn");
			g.See("^V_HeroInfo/HeroName: .*赵云");
			g.Click("V_HeroInfo/CloseBtn");
			g.Click("V_OnlineReward/Grid/RewardItem(Clone)[2]/IconBtn");
			g.See("^V_PetDetailInfo/PetName: 雷霆狼");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void GiftCodeListsItsRewards()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/MenuBtn");
			g.Click("V_Menu/ListBtn5");
			// The code box starts empty, so it is not on the screen yet.
			Assert.True(Player.Type(Player.Resolve("V_Menu/Star_Reward/cardid"), "GIFT2026"));
			g.Click("V_Menu/Star_Reward/ExchangeBtn");
			g.See("^V_Menu/SignInRewardMC\\(Clone\\)/Grid/icon\\[3\\]/Name: .*精炼石");
			g.See("^V_Menu/SignInRewardMC\\(Clone\\)/Grid/icon\\[2\\]/Name: .*银币宝箱");
			Assert.Equal(1, g.Sent("^SOCKET 11-3 .*\"cardid\":\"GIFT2026\""));
			g.Click("V_GameMenu/HomeBtn");
			g.See("^V_PeopleInfo/Gold: 960");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AtlasCountsOwnedEntriesPerTabAndCategory()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/MenuBtn");
			g.Click("V_Menu/ListBtn3");
			g.See("^V_Atlas/TypeGameObject0/HeroText: 7/8");
			g.See("^V_Atlas/TotalText1: 7/9");
			// An entry not owned is greyed and opens nothing.
			g.See("^V_Atlas/TypeGameObject0/HeroTable/ItemList\\(Clone\\)/Grid/Item\\(Clone\\)\\[2\\]/Name: 诸葛亮$");
			// An object is printed only when it has text or is clickable, so no IconBtn line means
			// the unowned entry's button is inactive or not clickable.
			Assert.DoesNotMatch("HeroTable/ItemList\\(Clone\\)/Grid/Item\\(Clone\\)\\[2\\]/IconBtn", g.Screen);

			g.Click("V_Atlas/TypeBtns1");
			g.See("^V_Atlas/TypeGameObject1/EquipText: 3/4");
			g.Click("V_Atlas/TypeGameObject1/EquipTypeBtn1");
			g.See("^V_Atlas/TypeGameObject1/EquipText: 1/1");
			g.See("^V_Atlas/TypeGameObject1/EquipTable/ItemList\\(Clone\\)/Grid/Item\\(Clone\\)/Name: .*玄铁头盔");
			g.Click("V_Atlas/TypeBtns2");
			g.Click("V_Atlas/TypeGameObject2/TreasureTypeBtn1");
			g.See("^V_Atlas/TypeGameObject2/TreasureText: 2/2");
			g.Click("V_Atlas/TypeGameObject2/TreasureTable/ItemList(Clone)/Grid/Item(Clone)/IconBtn");
			g.See("^V_TreasureInfo/EquipName: 赤兔马");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void BagUsesItemsByCountOrAtOnceAndChecksTheKey()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BagBtn");
			g.See("^V_Bag/Capacity: 13/60");
			// The use pop-up's step buttons keep the count within range: adding ten stops at the 5
			// owned and removing ten stops at 1.
			g.Click("V_Bag/DaojuGrid/0/Btns2");
			g.See("^UseGoodPop\\(Clone\\)/PropNums: 共拥有5个");
			g.Click("UseGoodPop(Clone)/PropAddTenBtn");
			g.See("^UseGoodPop\\(Clone\\)/BuyPropNums: 5$");
			g.Click("UseGoodPop(Clone)/PropDecTenBtn");
			g.See("^UseGoodPop\\(Clone\\)/BuyPropNums: 1$");
			g.Click("UseGoodPop(Clone)/PropConfirmBtn");
			g.Tip("恭喜你获得60体力");
			g.See("^V_Bag/DaojuGrid/0/Num: 数量：4");
			// The 60 gained can push the count past the shown maximum of 100.
			g.See("^V_PeopleInfo/Physical: 140/100");
			// The ", " between fields follows the client's own JSON layout, since the logged
			// request body is not reformatted.
			Assert.Equal(1, g.Sent("^SOCKET 13-8 .*\"user_item_id\":\"3001\", \"count\":\"1\""));

			// A single chest is opened at once; the golden chest needs a key the bag lacks.
			g.Server.SetReply("13-8", "{\"code\":0,\"content\":{\"itemlist\":[{\"action\":\"delete\",\"id\":\"3002\"}],\"rewards\":{\"resource\":{\"final\":{\"copper\":\"130000\"},\"increment\":{\"physical\":\"0\"},\"last\":{\"copper\":\"5000\"}}}}}");
			g.Click("V_Bag/DaojuGrid/1/Btns2");
			g.See("^UseGoodsReward\\(Clone\\)/Grid/icon/Nums: 5000");
			g.See("^V_Bag/DaojuGrid/1/Name: .*更名卡");
			g.Click("V_Bag/DaojuGrid/2/Btns2");
			g.Tip("需要1个黄金钥匙");
			// Still two 13-8 requests: the missing key stops the golden chest on the client.
			Assert.Equal(2, g.Sent("^SOCKET 13-8 "));

			g.Click("V_Bag/ExpandBtn");
			g.See("^TipsPanel\\(Clone\\)/Content: .*需要花费25钻石");
			g.Click("TipsPanel(Clone)/ConfirmBtn");
			// The limit grows from 60 to 65 and the used count drops from 13 to 12 because the
			// deleted chest is gone.
			g.See("^V_Bag/Capacity: 12/65");
			g.See("^V_PeopleInfo/Gold: 835");
			Assert.Equal(1, g.Sent("^SOCKET 13-2 .*\"index\":\"3\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void EquipBagCombinesAFullFragmentStack()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/EquipBagBtn");
			g.See("^V_EquipBag/Capacity: 5/60");
			g.Click("V_EquipBag/BtnMenuM1");
			g.See("^V_EquipBag/EquipSPGrid/0/Num: 数量：5");
			// Row 0 holds 5 fragments and has no combine button on screen, while row 1 has one.
			Assert.DoesNotContain("EquipSPGrid/0/Btns1", g.Screen);
			g.Click("V_EquipBag/EquipSPGrid/1/Btns1");
			g.See("^CombineReward\\(Clone\\)/Grid/icon/Name: .*青龙剑");
			// Combining leaves 2 fragments in row 1, too few for its combine button to stay.
			g.See("^V_EquipBag/EquipSPGrid/1/Num: 数量：2");
			Assert.DoesNotContain("EquipSPGrid/1/Btns1", g.Screen);
			Assert.Equal(1, g.Sent("^SOCKET 13-7 .*\"user_item_id\":\"2001\""));

			g.Click("V_EquipBag/ExpandBtn");
			g.Click("TipsPanel(Clone)/ConfirmBtn");
			g.See("^V_EquipBag/Capacity: 2/65");
			Assert.Equal(1, g.Sent("^SOCKET 13-2 .*\"index\":\"2\""));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void EquipmentStrengthensAndTheBagShowsTheNewLevel()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/EquipBagBtn");
			// Reforging is closed in this version.
			g.Click("V_EquipBag/EquipGrid/4/Btns1");
			g.Tip("功能暂未开放");
			g.Click("V_EquipBag/EquipGrid/4/Btns0");
			g.See("^V_EquipStrength/StrengthCost: 6000");
			g.See("^V_EquipStrength/StrengthLv: 5/120");
			g.Click("V_EquipStrength/StrengthBtn");
			g.See("^V_EquipStrength/SuccessPanleObj/SuccessAnimator\\(Clone\\)/Text: 强化成功！等级\\+1");
			g.See("^V_EquipStrength/CurStrengthLv: Lv.6");
			g.See("^V_PeopleInfo/Coin: 119000");
			// Strengthening by hand sends auto as "0"; the cost of 6000 and the new level 6 are
			// checked before and after.
			Assert.Equal(1, g.Sent("^SOCKET 13-4 .*\"user_item_id\":\"1001\", \"auto\":\"0\""));
			g.Click("V_EquipStrength/CloseBtn");
			g.See("^V_EquipBag/EquipGrid/4/Level: 6");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void TreasureEatsTheChosenTreasures()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BagBtn");
			g.Click("V_Bag/BtnMenuM1");
			g.Click("V_Bag/TreasureGrid/0/Btns0");
			g.See("^V_TreasureStrength/Exp: 0/300");
			g.Click("V_TreasureStrength/CloseBtn");
			g.See("^V_Bag/TreasureGrid/1/Name: .*太公兵法");
			g.Click("V_Bag/TreasureGrid/1/Btns0");
			g.See("^V_TreasureStrength/Exp: 120/400");
			g.Click("V_TreasureStrength/StrengthBtn");
			g.Tip("请选择要吞噬的宝物");
			g.Click("V_TreasureStrength/AddBtns0");
			g.See("^V_StrengthChoose/Grid/GoodsItem\\(Clone\\)\\[1\\]/Name: .*高级经验兵书");
			// The first GoodsItem(Clone) has no index and the second is [1]; choosing both gives
			// 600 exp.
			g.Click("V_StrengthChoose/Grid/GoodsItem(Clone)/Check");
			g.Click("V_StrengthChoose/Grid/GoodsItem(Clone)[1]/Check");
			g.See("^V_StrengthChoose/GetExp: 600");
			g.Click("V_StrengthChoose/ConfirmBtn");
			// The preview shows the coming level before any 13-9 request, which goes only when
			// StrengthBtn is clicked.
			g.See("^V_TreasureStrength/NextStrengthLv: Lv.4");
			Assert.Equal(0, g.Sent("^SOCKET 13-9 "));
			g.Click("V_TreasureStrength/StrengthBtn");
			// Worked: 120 + 600 = 720 exp; reaching level 4 uses the 400 of the old bar, leaving
			// 320 against the next bar of 500.
			g.See("^V_TreasureStrength/Exp: 320/500");
			// The eaten items' ids go as an array after the id of the treasure being strengthened.
			Assert.Equal(1, g.Sent("^SOCKET 13-9 .*\"user_item_id\":\"4001\", \"user_item_ids\":\\[ \"4002\", \"4003\" \\]"));
			g.Click("V_TreasureStrength/CloseBtn");
			g.See("^V_Bag/TreasureGrid/1/Level: 4");
			g.See("^V_Bag/Capacity: 3/60");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void DetailPopupsFollowTheItemKind()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/EquipBagBtn");
			g.Click("V_EquipBag/EquipGrid/2/IconBtn");
			g.See("^V_SuitEquipInfo/SuitTitle: 玄铁套装");
			// Label text is printed as is, so colour codes such as [989692] stay in the line and
			// must be escaped in the regex.
			g.See("^V_SuitEquipInfo/SuitName0: \\[989692\\]玄铁战刀");
			g.See("^V_SuitEquipInfo/SuitName1: \\[ff00ff\\]玄铁头盔");
			g.Click("V_SuitEquipInfo/CloseBtn");
			g.Click("V_EquipBag/EquipGrid/0/IconBtn");
			g.See("^V_EquipInfo/CurrentProperty: 攻击 \\+100");
			g.Click("V_EquipInfo/CloseBtn");

			g.Click("V_GameMenu/BagBtn");
			g.Click("V_Bag/DaojuGrid/0/IconBtn");
			g.See("^V_PropItemTips/Num: 数量：5");
			g.Click("V_PropItemTips/CloseBtn");
			g.Click("V_Bag/BtnMenuM1");
			g.Click("V_Bag/TreasureGrid/1/IconBtn");
			g.See("^V_TreasureInfo/NextProperty: 攻击 下一级\\+56");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ProfileCountsDownEnduranceUntilFull()
	{
		using (Game g = new Game())
		{
			g.Home();
			g.Click("V_PeopleInfo/BgClick");
			// Only hours and minutes are pinned, since the seconds tick while the test runs.
			g.See("^V_UserInfo/EnduranceFullTime: 04:34:");
		}
	}

	[Fact]
	public void EnduranceFillingUpAloneRefreshesTheProfile()
	{
		using (Game g = new Game())
		{
			// The Replace calls must match the stock 11-1 reply text exactly; one that does not
			// match leaves the reply unchanged without failing.
			g.Server.SetReply("11-1", Game.Reply("11-1")
				.Replace("\"physicaldata\":[\"120\", \"6960\"", "\"physicaldata\":[\"0\", \"0\"")
				.Replace("\"endurancedata\":[\"300\", \"16500\"", "\"endurancedata\":[\"0\", \"2\""));
			g.Home();
			g.Frames(100);
			// SpinUntil polls for up to 5000 ms; a count above one means the profile was asked for
			// again after the login request.
			Assert.True(System.Threading.SpinWait.SpinUntil(() => g.Sent("^SOCKET 11-1 ") > 1, 5000), "the profile is asked for again when endurance is full");
		}
	}
}
