/*
 * Drives the hero and squad screens of the running game through xUnit facts. Each fact builds a
 * fresh Game, goes home, clicks scene paths, and checks the on-screen text with See and the socket
 * requests with Got or Sent. A bracketed index in a path such as [2] picks the third clone of that
 * name. Server replies are canned, and SetReply swaps one before the click that fetches it, so the
 * order of SetReply and Click decides what is drawn. Every fact ends by asserting that the engine
 * logged no errors.
 */
using UnityEngine;
using Xunit;

/// <summary>Heroes and squad: hero list, soul fragments, strengthen, advance, sell, lineup, bonds, gear, other lineups.</summary>
public class HeroesTests
{
	/// <summary>
	/// The squad's row of cloned icons: facts append an index and a child, so Icon +
	/// "[2]/Icon/IconBtn" is the third icon's button.
	/// </summary>
	const string Icon = "V_Squad/IconGroup/IconCopyObj(Clone)";

	[Fact]
	public void HeroListShowsTheHeroesAndCombinesAFullSoulStack()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/GeneralsBtn");
			g.See("^V_Generals/Grid/1/Name: 关羽");
			// The count reads held heroes over the cap; after the combine it reads 9/60, one hero
			// more.
			g.See("^V_Generals/GeneralsNum: 8/60");
			g.Click("V_Generals/GeneralsSoulBtn");
			// Slot 1 holds 8 of the 20 fragments it needs, so it gets no combine button; slot 0 is
			// the full stack that can be combined.
			g.See("^V_Generals/SoulGrid/1/ProgressNum: .*8/.*20");
			Assert.DoesNotContain("SoulGrid/1/MixupBtnObj", g.Screen);
			g.Click("V_Generals/SoulGrid/0/MixupBtnObj/MixupBtn");
			g.See("^CombineReward\\(Clone\\)/Grid/icon\\[1\\]/Name: .*诸葛亮");
			// The combine request names the stack's user item 401.
			g.Got("^SOCKET 13-7 .*\"user_item_id\":\"401\"");
			g.Click("CombineReward(Clone)/ConfirmBtn");
			g.See("^V_Generals/SoulGrid/0/Name: 赵云魂魄");
			g.See("^V_Generals/GeneralsNum: 9/60");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void StrengthenFeedsThePickedHeroAndRaisesTheLevel()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/GeneralsBtn");
			g.Click("V_Generals/Grid/2/StrengthBtnObj/StrengthBtn");
			g.See("^V_HeroStrength/StrenghtLv: Lv.15");
			g.Click("V_HeroStrength/CardStrengthObj/CardAddHeroBtn0");
			g.See("^V_StrengthChoose/Title: 选择精灵");
			g.Click("V_StrengthChoose/Grid/HeroItem(Clone)[2]/Check");
			g.Click("V_StrengthChoose/Grid/HeroItem(Clone)[3]/Check");
			// The two picked fodder heroes give 1300 experience in all, which is enough to preview
			// one level (15 to 16) before confirming.
			g.See("^V_StrengthChoose/GetExp: 1300");
			g.Click("V_StrengthChoose/ConfirmBtn");
			g.See("^V_HeroStrength/NewStrengthLv: Lv.16");
			g.Click("V_HeroStrength/CardStrengthObj/CardStrengthBtn");
			g.See("强化成功！等级\\+1");
			g.See("^V_HeroStrength/StrenghtLv: Lv.16");
			// 123700 is 125000 less 1300, and 125000 is the starting coin the sell and advance
			// facts also work from.
			g.See("^V_HeroStrength/Coin: 123700");
			// Type 1 feeds hero 103 with the two fodder heroes 106 and 104.
			g.Got("^SOCKET 18-4 .*\"user_hero_id\":\"103\", \"type\":\"1\", \"user_hero_ids\":\\[ \"106\", \"104\" \\]");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AdvanceIsLockedBelowFourStarsAndSpendsTheRecipe()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/GeneralsBtn");
			// Grid/5 holds a hero under four stars, so LvUp only raises a tip and opens nothing.
			g.Click("V_Generals/Grid/5/LvUpBtn");
			g.See("^SystemTips\\(Clone\\)/Tips: 4星精灵开启进阶");
			g.Click("V_Generals/Grid/4/LvUpBtn");
			g.See("^V_GeneralsAdvanced/CostMoney: 5000");
			// 5 held against 2 needed, so the advance goes ahead.
			g.See("^V_GeneralsAdvanced/Items0/ItemNums0: .*5/2");
			g.Click("V_GeneralsAdvanced/RightBody/AdvancedBtn");
			g.See("^V_GeneralsAdvanced/AdvanceSuccessPanel\\(Clone\\)/ForwardLevel: \\+1");
			g.Got("^SOCKET 18-2 ");
			// The hero id is checked apart from the 18-2 prefix because it may sit anywhere in
			// that line.
			g.Got("\"user_hero_id\":\"104\"");
			g.Click("V_GeneralsAdvanced/ReturnBtn");
			g.See("^V_Generals/Grid/4/ForwardLv: \\+1");
			// 120000 = 125000 − the 5000 advance cost.
			g.See("^V_PeopleInfo/Coin: 120000");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void SellingHeroesAndItemsPaysTheirCopper()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/GeneralsBtn");
			g.Click("V_Generals/SellBtn");
			// Selling with nothing checked is stopped by a tip.
			g.Click("V_GoodsSell/SellBtn");
			g.See("^SystemTips\\(Clone\\)/Tips: 未选择出售精灵");
			g.Click("V_GoodsSell/ScrollGrid/1/Check");
			g.Click("V_GoodsSell/ScrollGrid/3/Check");
			// 4000 is the total of the two checked rows.
			g.See("^V_GoodsSell/SellMoney: 4000");
			g.Click("V_GoodsSell/SellBtn");
			g.Click("TipsPanel(Clone)/ConfirmBtn");
			g.See("出售成功,获得4000金币");
			g.Got("^SOCKET 18-3 .*\"user_hero_ids\":\\[ \"106\", \"107\" \\]");
			g.Click("V_GoodsSell/ReturnBtn");
			// 129000 = 125000 + 4000.
			g.See("^V_PeopleInfo/Coin: 129000");

			g.Click("V_GameMenu/HomeBtn");
			g.Click("V_MainScene/EquipBagBtn");
			g.Click("V_EquipBag/SellBtn");
			g.Click("V_GoodsSell/ScrollGrid/0/Check");
			g.Click("V_GoodsSell/ScrollGrid/1/Check");
			g.See("^V_GoodsSell/SellMoney: 600");
			// Unlike the hero sale, the item sale needs no confirm panel before it pays.
			g.Click("V_GoodsSell/SellBtn");
			g.See("出售成功,获得600金币");
			// The two checked items go out as 1003 and 203.
			g.Got("^SOCKET 13-3 .*\"user_item_ids\":\\[ \"1003\", \"203\" \\]");
			g.Click("V_GoodsSell/ReturnBtn");
			g.See("^V_PeopleInfo/Coin: 125600");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void SquadReplacesAHeroAndFillsAnEmptySlot()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BattleArrayBtn");
			g.Click(Icon + "[2]/Icon/IconBtn");
			g.See("^V_Squad/MainPanel/HeroName: .*张飞");
			g.Click("V_Squad/MainPanel/HeroInfoBtn");
			g.Click("V_HeroInfo/ReplaceBtn");
			g.See("^V_ChangeHero/ItemGroup/0/Name: .*赵云");
			g.Click("V_ChangeHero/ItemGroup/0/UpBtn");
			g.See("^V_Squad/MainPanel/HeroName: .*赵云");
			// site lists the six formation slots by hero id, with "0" for empty; slot index 2
			// changed from 10003 to 10004.
			g.Got("^SOCKET 18-9 .*\"site\":\\[ \"10001\", \"10002\", \"10004\", \"0\", \"0\", \"0\" \\]");

			// The fourth slot is empty, so it shows AddBtn, and the chooser now offers the hero
			// just swapped out.
			g.Click(Icon + "[3]/AddObj/AddBtn");
			g.See("^V_ChangeHero/ItemGroup/0/Name: .*张飞");
			g.Click("V_ChangeHero/ItemGroup/0/UpBtn");
			// Index 3 becomes 10003, and the other slots are unchanged.
			g.Got("\"site\":\\[ \"10001\", \"10002\", \"10004\", \"10003\", \"0\", \"0\" \\]");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void BondSlotTakesAnotherHeroOrPutsItsHeroDown()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BattleArrayBtn");
			// The sixth icon's partner button opens the bond panel.
			g.Click(Icon + "[6]/XiaohuobanObj/XiaohuobanBtn");
			g.See("^V_Squad/FetterPanel/JibanIconsL0/HeroName: .*黄忠");
			// The second bond row counts 2 bonuses with the first partner; it drops to 1 once
			// another hero takes the slot.
			g.See("^V_Squad/FetterPanel/JibanTextTable/JibanNameItem\\(Clone\\)\\[1\\]/Desc: 加成数量：2");
			g.Click("V_Squad/FetterPanel/JibanIconsL0/IconBtn");
			g.Click("V_HeroInfo/ReplaceHuobanBtn");
			g.Click("V_ChangeHero/ItemGroup/0/UpBtn");
			g.See("^V_Squad/FetterPanel/JibanIconsL0/HeroName: .*赵云");
			g.See("^V_Squad/FetterPanel/JibanTextTable/JibanNameItem\\(Clone\\)\\[1\\]/Desc: 加成数量：1");
			// Position 6 puts hero 104 into the bond slot; position -1 takes it out again.
			g.Got("^SOCKET 18-5 .*\"user_hero_id\":\"104\", \"position\":\"6\"");
			g.Click("V_Squad/FetterPanel/JibanIconsL0/IconBtn");
			g.Click("V_HeroInfo/PutdownBtn");
			g.Got("^SOCKET 18-5 .*\"user_hero_id\":\"104\", \"position\":\"-1\"");
			// The emptied slot opens no info of the hero put down.
			g.See("^V_Squad/FetterPanel/JibanIconsL0/AddObj/AddBtn \\*");
			g.Click("V_Squad/FetterPanel/JibanIconsL0/IconBtn");
			// Three frames give any panel time to open before its absence is asserted.
			g.Frames(3);
			Assert.DoesNotContain("V_HeroInfo", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void LineUpSendsTheNewSitesOnlyWhenACardMoved()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BattleArrayBtn");
			g.Click("V_Squad/DoubtfulBtn");
			// The line-up editor keys each card by hero id under its slot object, here 10003 in
			// slot 2.
			g.See("^V_LineUp/HeroLineupObj2/10003/Name: .*张飞");
			g.Click("V_LineUp/CloseBtn");
			// Closing without a move sends nothing; the single 18-9 counted at the end proves it.
			Assert.DoesNotContain("V_LineUp/", g.Screen);

			g.Click("V_Squad/DoubtfulBtn");
			// A card dropped on the empty slot 4 moves there; one dropped on another card swaps with it.
			g.See("^V_LineUp/HeroLineupObj0/10001/Name: ");
			// The start is [10001,10002,10003,0,0,0]; moving 10003 to the empty slot 4 gives
			// [10001,10002,0,0,10003,0].
			Assert.True(EngineHost.Drag(Player.Resolve("V_LineUp/HeroLineupObj2/10003"), Player.Resolve("V_LineUp/HeroLineupObj4")));
			// Swapping 10001 with 10002 gives [10002,10001,0,0,10003,0], which is what 18-9 must
			// carry.
			Assert.True(EngineHost.Drag(Player.Resolve("V_LineUp/HeroLineupObj0/10001"), Player.Resolve("V_LineUp/HeroLineupObj1/10002")));
			// The reply is set before closing, because the close sends 18-9 and the squad redraws
			// from it, with hero 103 at position 4.
			g.Server.SetReply("18-9", "{\"code\":0,\"content\":{\"userinfo\":{\"site\":[\"10002\",\"10001\",\"0\",\"0\",\"10003\",\"0\"]},\"herolist\":[{\"action\":\"update\",\"id\":\"103\",\"hero_id\":\"10003\",\"position\":\"4\"}]}}");
			g.Click("V_LineUp/CloseBtn");
			g.See("换阵成功！");
			g.Got("^SOCKET 18-9 .*\"site\":\\[ \"10002\", \"10001\", \"0\", \"0\", \"10003\", \"0\" \\]");
			g.Click(Icon + "[4]/Icon/IconBtn");
			g.See("^V_Squad/MainPanel/HeroName: .*张飞");
			Assert.Equal(1, g.Sent("^SOCKET 18-9 "));
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void GearIsReplacedAndUnloadedOnTheSelectedHero()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_GameMenu/BattleArrayBtn");
			// Equips4 opens the treasure chooser and Equips0 the equipment chooser, as their
			// titles differ.
			g.Click("V_Squad/MainPanel/EquipT/Equips4/AddBtn");
			g.See("^V_ChangeEquip/Title: 更换精灵宝物");
			g.Click("V_ChangeEquip/ReturnBtn");
			g.Click("V_Squad/MainPanel/EquipT/Equips0/IconBtn");
			g.Click("V_EquipInfo/ReplaceBtn");
			g.See("^V_ChangeEquip/Title: 更换精灵装备");
			g.See("^V_ChangeEquip/Grid/2/Name: .*铁剑");
			g.Click("V_ChangeEquip/Grid/2/Btns2");
			g.See("^V_Squad/MainPanel/EquipT/Equips0/Icon/Name: .*铁剑");
			// Item 203 replaces 201 on hero 101.
			g.Got("^SOCKET 18-6 .*\"user_hero_id\":\"101\", \"new_user_item_id\":\"203\", \"old_user_item_id\":\"201\"");

			// This reply gives hero 101 an empty equipdata and returns item 203 with hero_id 0; it
			// is set first so the redraw after the unload clears slot 0.
			g.Server.SetReply("18-6", "{\"code\":0,\"content\":{\"herolist\":[{\"action\":\"update\",\"id\":\"101\",\"hero_id\":\"10001\",\"position\":\"0\",\"equipdata\":[],\"treasuredata\":[[\"170301\",\"301\",\"2\"]],\"forwardlevel\":\"1\",\"strengthlevel\":\"30\"}],\"itemlist\":[{\"action\":\"update\",\"id\":\"203\",\"item_id\":\"170203\",\"type\":\"1\",\"hero_id\":\"0\",\"count\":\"1\"}]}}");
			g.Click("V_Squad/MainPanel/EquipT/Equips0/IconBtn");
			g.Click("V_EquipInfo/UnloadBtn");
			g.Until(() => !g.Screen.Contains("Equips0/Icon/"), "unload");
			// An unload is the same 18-6 request with an empty new item id.
			g.Got("\"new_user_item_id\":\"\", \"old_user_item_id\":\"203\"");
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void AnotherPlayersLineupIsShownReadOnly()
	{
		using (Game g = new Game().Home())
		{
			g.Click("V_MainScene/FriendBtn");
			g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)/GreenBtn");
			g.Click("V_FriendsMain/FriendCom/FriendBtn1");
			g.See("^V_ViewOtherSquad/OtherUserName: .*孙尚香");
			g.Got("^SOCKET 18-20 ");
			g.Click("V_ViewOtherSquad/IconGroup/IconCopyObj(Clone)[1]/Icon/IconBtn");
			g.See("^V_ViewOtherSquad/MainPanel/HeroName: .*关羽");
			g.See("^V_ViewOtherSquad/MainPanel/EquipT/Equips0/Icon/StrengthLv: 8");
			g.Click("V_ViewOtherSquad/MainPanel/EquipT/Equips0/IconBtn");
			// The viewer shows the gear's level as 8 of 96.
			g.See("^V_EquipInfo/StrengthLv: 等级:8/96");
			// Another player's gear offers no replace button.
			Assert.DoesNotContain("V_EquipInfo/ReplaceBtn", g.Screen);
			g.Click("V_EquipInfo/ConfirmBtn");
			g.Click("V_ViewOtherSquad/DoubtfulBtn");
			g.Frames(3);
			// DoubtfulBtn closes the read-only view.
			Assert.DoesNotContain("V_ViewOtherSquad", g.Screen);
			Assert.Empty(EngineHost.Errors);
		}
	}

	[Fact]
	public void ASoulStackAboveItsNeedCanStillBeCombined()
	{
		using (Game g = new Game())
		{
			// The 13-1 reply is changed before Home, which loads it; item 170101 now counts 35
			// instead of 30.
			g.Server.SetReply("13-1", Game.Reply("13-1")
				.Replace("\"170101\", \"type\": \"7\", \"hero_id\": \"0\", \"count\": \"30\"", "\"170101\", \"type\": \"7\", \"hero_id\": \"0\", \"count\": \"35\""));
			g.Home().Click("V_MainScene/GeneralsBtn");
			g.Click("V_Generals/GeneralsSoulBtn");
			// Holding 35 against a need of 30 still offers the combine button.
			g.See("^V_Generals/SoulGrid/0/ProgressNum: .*35/.*30");
			g.Click("V_Generals/SoulGrid/0/MixupBtnObj/MixupBtn");
			g.Got("^SOCKET 13-7 .*\"user_item_id\":\"401\"");
		}
	}
}
