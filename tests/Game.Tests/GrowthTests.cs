using UnityEngine;
using Xunit;

/// <summary>Growth systems: fight souls, destiny, astrology, famous generals, pets, refine.</summary>
public class GrowthTests
{
	[Fact]
	public void HuntingOpensTheNextBoxUntilCopperRunsShortAndTheDragonJumpsBoxes()
	{
		using (Game g = new Game().Home())
		{
			// The edit has to be in place before the first hunt, so that the reply already carries
			// 50000 where it had 85000. The second hunt then meets the shortage and is refused
			// without a second 24-3 request, as the later count of one shows.
			g.Server.SetReply("24-3", Game.Reply("24-3").Replace("85000", "50000"));
			g.Click("V_MainScene/FightSoulBtn");
			g.See("^V_HunterSoul/Hunt/HunterCostCopper: 40000");
			g.Click("V_HunterSoul/Hunt/HunterSoulBtn");
			// The doubled escape yields the regex \\n, which matches a backslash followed by n.
			// Screen writes each newline of a label as those two characters, so a two-line tip is
			// matched on one screen line.
			g.Tip("恭喜您获得战魂：\\\\n\\[00ffff\\]物防徽章");
			g.See("^V_HunterSoul/Hunt/HunterTypeName: 崭新宝盒");
			g.See("^V_HunterSoul/Hunt/FightSoulGrid/item5/name: 经验徽章");
			// Sent counts the recorded request lines that match the regex, so this proves that
			// exactly one hunt went out, with id 1 and count 1.
			Assert.Equal(1, g.Sent("^SOCKET 24-3 .*\"huntsoul_id\":\"1\", \"count\":\"1\""));

			// The next box costs 80000 and 50000 are left.
			g.Click("V_HunterSoul/Hunt/HunterSoulBtn");
			// Tip waits for a SystemTips(Clone) line, with or without an index suffix, whose Tips
			// label matches the pattern.
			g.Tip("金币不足");
			// Fifty at once needs VIP 5 or level 70.
			g.Click("V_HunterSoul/Hunt/QuickHuntSoul");
			g.Click("V_HunterSoul/QuickHunt/QuickHuntFiftyTimes");
			g.Tip("等级不足，无法抽取50次");
			// The total is still one 24-3, so neither the refused copper hunt nor the refused
			// fifty-times hunt reached the server.
			Assert.Equal(1, g.Sent("^SOCKET 24-3 "));

			g.Click("V_HunterSoul/Hunt/CallDragonBall");
			g.See("^V_HunterSoul/CallDragon/ShenlonglingNum: 12");
			g.Click("V_HunterSoul/CallDragon/CallOneTime");
			g.See("^V_HunterSoul/Hunt/HunterTypeName: 辉煌宝盒");
			g.See("^V_HunterSoul/Coin: 810");
			// The single summon goes out as 24-4 with an empty data object, unlike the ten-summon
			// request further down, which carries count 10.
			Assert.Equal(1, g.Sent("^SOCKET 24-4 .*\"data\":\\{\\}"));
			// The fourth box is past the dragon's reach.
			g.Click("V_HunterSoul/Hunt/CallDragonBall");
			g.Click("V_HunterSoul/CallDragon/CallOneTime");
			g.Tip("当前场景，不可召唤神龙！");
			// There is still only one 24-4, so the refused summon sends nothing.
			Assert.Equal(1, g.Sent("^SOCKET 24-4 "));
			// Ten summons send the summon alone, no copper hunt besides.
			g.Click("V_HunterSoul/Hunt/CallDragonBall");
			g.Click("V_HunterSoul/CallDragon/CallTenTimes");
			// Got waits until the request appears and then asserts that it matched exactly once.
			g.Got("^SOCKET 24-4 .*\"count\":\"10\"");
			Assert.Equal(1, g.Sent("^SOCKET 24-3 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ABadgeFromTheListIsUpgradedWithTheAutoSelectedFodder()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/FightSoulBtn");
			g.Click("V_HunterSoul/ChooseFightSoul");
			// The bag holds four badges before the upgrade. Two of them are eaten, so after
			// closing it reads 2/150.
			g.See("^V_HunterSoul/Fight/BagContent: 4/150");
			g.Click("V_HunterSoul/Fight/FightSoulListGrid/item0/Upgrade");
			g.See("^V_UpgradeFightSoul/SoulLevel: 2/35");
			g.Click("V_UpgradeFightSoul/UpgradeBtn");
			// Upgrading with nothing selected only shows the tip. The single 13-10 asserted below
			// is the later upgrade.
			g.Tip("请选择要吞噬的徽章");
			g.Click("V_UpgradeFightSoul/AutoSelectBtn");
			// Auto-select picks two badges, which are 24002 and 24003 in the request below.
			g.See("^V_UpgradeFightSoul/SelectNum: 2");
			g.See("^V_UpgradeFightSoul/NextLevel: 3");
			g.Click("V_UpgradeFightSoul/UpgradeBtn");
			g.Tip("升级成功");
			// After the reply the level is expected to read 5, above the preview's next level of
			// 3.
			g.See("^V_UpgradeFightSoul/SoulLevel: 5/35");
			Assert.Equal(1, g.Sent("^SOCKET 13-10 .*\"user_item_id\":\"24001\", \"user_item_ids\":\\[ \"24002\", \"24003\" \\]"));
			// The class [23] matches item2 and item3, so the rows of the eaten badges must be gone
			// from the upgrade grid.
			Assert.DoesNotMatch("SoulGrid/item[23]/", g.Screen);

			g.Click("V_UpgradeFightSoul/CloseBtn");
			g.See("^V_HunterSoul/Fight/BagContent: 2/150");
			g.See("^V_HunterSoul/Fight/FightSoulListGrid/item0/Des: 攻击\\+45");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ABadgeIsEquippedOnTheSquadButNotTwoOfOneType()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/FightSoulBtn");
			g.Click("V_HunterSoul/EquipFightSoul");
			// Souls0 is position 0 and the slot is empty, which the request shows as
			// old_user_item_id 0.
			g.Click("V_Squad/MainPanel/FightSoulT/Souls0/AddBtn");
			g.See("^V_SoulList/SoulListGrid/item1/SoulName: 生命徽章");
			g.Click("V_SoulList/SoulListGrid/item1/Upgrade");
			g.See("^V_Squad/MainPanel/FightSoulT/Souls0/SoulT/SoulName: .*生命徽章");
			Assert.Equal(1, g.Sent("^SOCKET 18-10 .*\"user_hero_id\":\"101\", \"new_user_item_id\":\"24002\", \"old_user_item_id\":\"0\", \"position\":\"0\""));

			g.Click("V_Squad/MainPanel/FightSoulT/Souls1/AddBtn");
			// The list now marks this badge as equipped, and picking a badge of the same type for
			// slot 1 is refused.
			g.See("^V_SoulList/SoulListGrid/item1/EquippedOn: 装备于少年英雄");
			g.Click("V_SoulList/SoulListGrid/item1/Upgrade");
			g.Tip("同类型徽章只能装备一个");
			// There is still a single 18-10, because the refusal sends no request.
			Assert.Equal(1, g.Sent("^SOCKET 18-10 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ADestinyNodeLightsWithEnoughStarsOnly()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/DestinyBtn");
			g.See("^V_Destiny/NeededStar: 需       X30");
			g.See("^V_Destiny/DestinyMiddle/DestinyMiddleName: 天璇");
			g.Server.SetReply("24-1", "{\"code\":0,\"content\":{\"destiny_id\":\"3\",\"destinystars\":\"6\",\"buffdata\":[]}}");
			g.Click("V_Destiny/DestinyMiddle");
			g.See("^V_Destiny/Life: \\+1800");
			// This waits fifteen seconds instead of See's default ten, for the node change that
			// follows the lighting.
			g.See("^V_Destiny/DestinyMiddle/DestinyMiddleName: 天玑", 15);
			g.See("^V_Destiny/Copper: 115000");
			g.See("^V_Destiny/DestinyMiddle \\*", 15);
			g.Click("V_Destiny/DestinyMiddle");
			g.Tip("副本星数不足，无法点亮");
			// Only one 24-2 is sent, because the second, refused attempt stops at the tip.
			Assert.Equal(1, g.Sent("^SOCKET 24-2 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AstrologyDivinesRefreshesTheRewardsAndClaimsThem()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/AstrologyBtn");
			// The count of today's divinations is expected to go from 3 to 4 after one confirmed
			// divination.
			g.See("^V_Astrology/AstrologyNum: 今日占卜次数:3/16");
			// Another constellation can still be lit, so this one asks first.
			g.Click("V_Astrology/asterBtn1");
			g.See("^V_Astrology/tankuang5/tankuang5label: 有可以被点亮的星座,确定要占此星座吗？");
			g.Click("V_Astrology/tankuang5/tankuang5certain");
			g.See("^V_Astrology/AstrologyNum: 今日占卜次数:4/16");
			// Exactly one 22-2 is sent, and it goes out only after the confirm.
			Assert.Equal(1, g.Sent("^SOCKET 22-2 .*\"id\":\"5\""));

			g.Click("V_Astrology/RewardBtn");
			g.See("^V_Astrology/RewardPanel/curStars: 当前星数：38");
			g.Click("V_Astrology/RewardPanel/acceptBtn");
			// Item(Clone)[1] is the second active child named Item(Clone). Resolve and Screen
			// number same-named siblings from zero.
			g.See("^V_Astrology/body/ScrollView/Item\\(Clone\\)\\[1\\]/Name: .*火焰狐");
			g.Click("V_Astrology/body/accept");
			// The two literals join into the same regex as the one-literal patterns elsewhere.
			g.Got("^SOCKET " + "22-4 ");
			g.Click("V_Astrology/RewardPanel/refreshObj/rewardrefreshBtn");
			g.Click("V_Astrology/tankuang4/tankuang4certain");
			g.See("^V_Astrology/RewardPanel/refreshObj/remainNum: 剩余刷新次数：1");
			g.See("^V_Astrology/RewardPanel/reward_name3: .*雷霆狼");
			g.See("^V_Astrology/Gold: 840");
			// The refresh goes out as one 22-5 only after its confirm dialog.
			Assert.Equal(1, g.Sent("^SOCKET 22-5 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void FamousGeneralsTakeFavourGiftsAndListTheirAchievements()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/FamousGeneralBtn");
			g.See("^V_FamousGeneral/GeneralName: 关羽");
			g.See("^V_FamousGeneral/ExpPercent: 60/260");
			g.Click("V_FamousGeneral/GoodsGrid/item0/IconBtn");
			// One gift lowers the stack to 9. The one-key favour that follows takes it to 5 with a
			// single 19-5.
			g.See("^V_FamousGeneral/GoodsGrid/item0/Nums: 9");
			Assert.Equal(1, g.Sent("^SOCKET 19-2 .*\"user_star_id\":\"1\", \"user_item_id\":\"19001\""));
			g.Click("V_FamousGeneral/OneKeyFavor");
			g.See("^V_FamousGeneral/GoodsGrid/item0/Nums: 5");
			Assert.Equal(1, g.Sent("^SOCKET 19-5 .*\"user_star_id\":\"1\""));

			g.Click("V_FamousGeneral/GeneralList");
			// Picking the second hero in the list switches the main view to that hero, with its
			// own experience bar.
			g.Click("V_GeneralList/StarHeroListGrid/item1/HeroPicClick");
			g.See("^V_FamousGeneral/GeneralName: 赵云");
			g.See("^V_FamousGeneral/ExpPercent: 0/160");
			g.Click("V_FamousGeneral/GeneralAchi");
			g.See("^V_GeneralAchi/ItemGrid/item3/FavorPercent: 12/40");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void APetGoesToFightDevoursAnotherAndIsFed()
	{
		using (Game g = new Game().Home())
		{
			// The shipped pet on slot 0 is already fighting, which hides its go-fight button.
			g.Server.SetReply("26-1", Game.Reply("26-1").Replace("\"battle\":\"1\"", "\"battle\":\"0\""));
			g.Click("V_MainScene/PetBtn");
			g.See("^V_PetMain/PetName: 火焰狐");
			g.See("^V_PetMain/UplinePetCount: 2/3");
			g.Click("V_PetMain/GoFightT/GoFightBtn");
			g.Got("^SOCKET " + "26-4 .*\"user_pet_id\":\"2601\"");

			g.Click("V_PetMain/BottomT/BasicT/EatBtn");
			g.Click("V_PetMain/BottomT/EatT/EatExecuteBtn");
			// Devouring with no pet chosen only gives the tip. The 26-5 assert below counts just
			// the later devour, after a pet is chosen.
			g.Tip("请选择要喂养的宠物！");
			g.Click("V_PetMain/BottomT/EatT/AddSacrifctBtn");
			g.Click("V_PetList/PetListGrid/item2/SelectStateT/ChooseBtn");
			// Choosing item2 yields 3 skill points, the figure the devour view and the tip then
			// repeat.
			g.See("^V_PetList/BottomT/GotSkillPoint: 3");
			g.Click("V_PetList/BottomT/ConfirmBtn");
			g.See("^V_PetMain/BottomT/EatT/EatSkillPoint: 3");
			g.Click("V_PetMain/BottomT/EatT/EatExecuteBtn");
			g.Tip("获得3技能点!");
			// user_pet_ids lists the chosen sacrifice, 2603, for pet 2601.
			Assert.Equal(1, g.Sent("^SOCKET 26-5 .*\"user_pet_id\":\"2601\", \"user_pet_ids\":\\[ \"2603\" \\]"));

			g.Click("V_PetMain/BottomT/EatT/EatReturnBtn");
			g.Click("V_PetMain/BottomT/BasicT/FeedBtn");
			g.Click("V_PetMain/BottomT/feedT/FoodsGrid/item0/IconBtn");
			g.See("^V_PetMain/BottomT/feedT/FoodsGrid/item0/Nums: 19");
			Assert.Equal(1, g.Sent("^SOCKET 26-6 .*\"user_pet_id\":\"2601\", \"user_item_id\":\"26001\""));
			g.Click("V_PetMain/BottomT/feedT/OneKeyFeedBtn");
			// One-key feed shows +500 on the food row and goes out as a single 26-11.
			g.See("^V_PetMain/BottomT/feedT/FoodsGrid/item0/PlusNum: \\+500");
			Assert.Equal(1, g.Sent("^SOCKET 26-11 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void PetSlotsBagAndDetailPutOnUnloadUnlockCombineAndExpand()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/PetBtn");
			g.See("^V_PetMain/PetName: 火焰狐");
			// Slot 0 holds a pet: its add button is hidden, the pet is changed from its detail.
			g.Click("V_PetMain/PetPageGrid/position0/PetbgsT0/AddPets6");
			g.Click("V_PetDetailInfo/ChangePetBtn");
			g.Click("V_PetList/PetListGrid/item2/SelectStateT/ChooseBtn");
			// Item2 is refused with the tip, and item3 is then accepted and sent as 26-2 for
			// position 0.
			g.Tip("同类宠物只能上阵一只");
			g.Click("V_PetList/PetListGrid/item3/SelectStateT/ChooseBtn");
			g.Got("^SOCKET " + "26-2 .*\"user_pet_id\":\"2604\", \"position\":\"0\"");
			g.Click("V_PetMain/PetPageGrid/position0/PetbgsT0/AddPets6");
			g.Click("V_PetDetailInfo/UnloadBtn");
			g.Got("^SOCKET " + "26-3 .*\"user_pet_id\":\"2601\"");
			// The locked slot's page is swiped to the middle, where it offers the unlock.
			Assert.True(EngineHost.Drag(Player.Resolve("V_PetMain/PetPageGrid/position3"), Player.Resolve("V_PetMain/PetPageGrid/position0")));
			g.Click("V_PetMain/PetPageGrid/position3/PageOpensT3/Unlocks3");
			// The confirm dialog is a TipsPanelT(Clone) directly under the UI root, outside
			// V_PetMain.
			g.See("^TipsPanelT\\(Clone\\)/Content: 开启上阵栏位需要花费钻石500或等级满60免费开启");
			g.Click("TipsPanelT(Clone)/ConfirmBtn");
			g.Got("^SOCKET " + "26-12 ");

			g.Click("V_PetMain/PetBagBtn");
			g.See("^V_PetBag/BagT/PetListGrid/item3/PetName: 冰霜狐");
			g.Click("V_PetBag/BagT/PetListGrid/item0/IconBtn");
			g.See("^V_PetDetailInfo/PetLevel: 5");
			g.See("^V_PetDetailInfo/SkillGrid/item1/SkillName: 强攻");
			// When the detail is opened from the bag it shows no unload button. DoesNotContain
			// checks the whole screen text.
			Assert.DoesNotContain("V_PetDetailInfo/UnloadBtn", g.Screen);
			g.Click("V_PetDetailInfo/CloseBtn");
			g.Click("V_PetBag/ExpandBtn");
			g.Click("TipsPanelT(Clone)/ConfirmBtn");
			g.See("^V_PetBag/BagContent: 4/25");
			g.Click("V_PetBag/PatchBtn");
			g.Click("V_PetBag/PatchT/PatchListGrid/item1/PatchT/CombineBtn");
			// The second patch row is refused for lack of pieces. Only item0's combine goes out,
			// as the two 26-8 counts check.
			g.Tip("碎片数量不足");
			g.Click("V_PetBag/PatchT/PatchListGrid/item0/PatchT/CombineBtn");
			g.Tip("合成成功");
			Assert.Equal(1, g.Sent("^SOCKET 26-8 .*\"user_item_id\":\"26003\""));
			Assert.Equal(0, g.Sent("^SOCKET 26-8 .*26004"));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void PetSkillsAreLearntResetLockedAndPreviewed()
	{
		using (Game g = new Game().Home())
		{
			// The learn reply is replaced with a failure result, so the learn attempt shows the
			// failure tip.
			g.Server.SetReply("26-7", "{\"code\":0,\"content\":{\"pulldata\":{\"type\":\"failure\"}}}");
			g.Click("V_MainScene/PetBtn");
			g.Click("V_PetMain/BottomT/BasicT/LearnSkillBtn");
			g.See("^V_PetMain/BottomT/LearnSkillT/CurrentSkillPoint: 12");
			g.Click("V_PetMain/BottomT/LearnSkillT/LearnExecuteBtn");
			g.Tip("领悟失败");
			g.Click("V_PetMain/BottomT/LearnSkillT/ResetBtnT/ResettingBtn");
			g.Click("TipsPanelT(Clone)/ConfirmBtn");
			// The copper line is expected at 124960 once the reset is confirmed.
			g.See("^V_PetMain/Copper: 124960");
			Assert.Equal(1, g.Sent("^SOCKET 26-9 .*\"user_pet_id\":\"2601\""));

			g.Click("V_PetMain/BottomT/LearnSkillT/SkillListGrid/skill0/PicClick");
			g.See("^V_PetSkillLock/SkillName: 铁壁");
			g.See("^V_PetSkillLock/LockOrUnlock: 解 锁");
			g.Click("V_PetSkillLock/LockBtn");
			g.Tip("解锁成功");
			// The lock view's button sends 26-10 with action 0 for skill 3 of pet 2601.
			Assert.Equal(1, g.Sent("^SOCKET 26-10 .*\"user_pet_id\":\"2601\", \"pet_skill_id\":\"3\", \"action\":\"0\""));

			g.Click("V_PetMain/PetPageGrid/position0/PetbgsT0/AddPets6");
			g.Click("V_PetDetailInfo/SkillPreviewBtn");
			g.See("^V_PetSkillPreview/SkillGrid/item3/SkillName: 破甲");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void RefineTakesTheChosenItemsAndRebornResetsAHero()
	{
		// Home is not chained here because the 18-1 reply has to change before the login. Home is
		// called only after SetReply.
		using (Game g = new Game())
		{
			// 黄忠 leaves the squad, so reborn offers two heroes.
			g.Server.SetReply("18-1", Game.Reply("18-1").Replace("\"position\": \"6\"", "\"position\": \"-1\""));
			g.Home().Click("V_MainScene/RefineBtn");
			g.Click("V_Refine/TabObjs0/RefineBtn");
			g.Tip("请选择需要炼化的精灵、装备或宝物");
			g.Click("V_Refine/TabObjs0/TypeAddBtns1");
			g.See("^V_Refine/TabObjs0/IconObjs2/IconLabels2: .*玄铁头盔");
			g.Click("V_Refine/TabObjs0/IconBtns0");
			// The choose view opens with three of five items ticked. Unticking the second GoodItem
			// leaves two, which are the ids 1001 and 1002 in the 25-1 request.
			g.See("^V_RefineChoose/SelectNums: 3/5");
			g.Click("V_RefineChoose/Grid/GoodItem(Clone)[1]/Check");
			g.See("^V_RefineChoose/SelectNums: 2/5");
			g.Click("V_RefineChoose/ConfirmBtn");
			g.Click("V_Refine/TabObjs0/RefineBtn");
			g.See("^RewardMC\\(Clone\\)/Title: 炼化成功");
			g.See("^V_Refine/Copper: 131000");
			Assert.Equal(1, g.Sent("^SOCKET 25-1 .*\"type\":\"1\", \"ids\":\\[ \"1001\", \"1002\" \\]"));

			g.Click("RewardMC(Clone)/ConfirmBtn");
			g.Click("V_Refine/TabBtns1");
			g.Click("V_Refine/TabObjs1/RebornAddBtn");
			g.Click("V_RefineChoose/TabBtns0");
			// Reborn takes one hero: a second tick replaces the first.
			g.Click("V_RefineChoose/Grid/HeroItem(Clone)[1]/Check");
			g.Click("V_RefineChoose/Grid/HeroItem(Clone)/Check");
			// After both ticks one hero stays selected, 1/1, and the reborn request names hero 104
			// with type 0.
			g.See("^V_RefineChoose/SelectNums: 1/1");
			g.Click("V_RefineChoose/ConfirmBtn");
			g.See("^V_Refine/TabObjs1/RebornIconObj/RebornName: .*赵云");
			g.See("^V_Refine/TabObjs1/RebornCost: 10");
			g.Click("V_Refine/TabObjs1/RebornBtn");
			g.See("^RewardMC\\(Clone\\)/Title: 重生成功");
			Assert.Equal(1, g.Sent("^SOCKET 25-2 .*\"type\":\"0\", \"id\":\"104\""));
			Assert.Empty(EngineHost.Errors);
		}
	}
}
