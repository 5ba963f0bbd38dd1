/*
 * Drives the social and guild screens with clicks and typing from Home. Each test has its own Game
 * field, and Dispose checks for engine errors before disposing it, so any logged error fails the
 * test that caused it. InGuild edits canned replies before Home to place the player in a guild
 * with a chosen rank, then opens the hall. Exact request counts come from Sent. Until waits for
 * requests or state that arrive asynchronously, and Settle comes before checks that something is
 * absent from the screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Social (chat, feedback, player popup, friends, mail) and guild jobs, from Home.</summary>
public class GuildsocialTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh Game.
	/// </summary>
	readonly Game g = new Game();

	public void Dispose()
	{
		// The finally disposes the Game even when the error assertion throws.
		try { Assert.Empty(EngineHost.Errors); }
		finally { g.Dispose(); }
	}

	// The player in guild 3001; rank 2 leader unless given.
	void InGuild(string rank = "2")
	{
		// Both replies are changed before Home, so the login and hall data put the player in guild
		// 3001 with the given rank. The tests use 0 for a member, 1 for a vice leader and 2 for
		// the leader.
		g.Server.SetReply("11-1", Game.Reply("11-1").Replace("\"team_id\":\"0\"", "\"team_id\":\"3001\""));
		g.Server.SetReply("36-2", Game.Reply("36-2").Replace("\"rank\":\"2\"", "\"rank\":\"" + rank + "\""));
		g.Home().Click("V_MainScene/GuildBtn");
		// Seeing the hall rather than the create screen shows that the membership took effect.
		g.See("^V_GuildMain/GuildName: 龙腾四海");
	}

	[Fact]
	public void ChatShowsTheThreeChannelsSendsAndAppendsPushedMessages()
	{
		g.Home().Click("V_MainScene/ChatBtn");
		// The world channel opens with canned messages: others on the left, the player's own on
		// the right.
		g.See("^V_Chat/Scrollview/ChatItemLeft\\(Clone\\)/Content: 有人一起刷副本吗？");
		g.See("^V_Chat/Scrollview/ChatItemRight\\(Clone\\)/Vip: VIP3");
		g.Type("V_Chat/SendObj/SendMsg", "大家好");
		g.Click("V_Chat/SendObj/SendBtn");
		// Sending clears the input and sends 15-2 on the world channel with an empty nickname.
		g.See("^V_Chat/SendObj/SendMsg: \\[input\\] $");
		Assert.Equal(1, g.Sent("^SOCKET 15-2 .*\"type\":\"world\", \"nickname\":\"\", \"content\":\"大家好\""));
		// A pushed message from the player's own user id is appended on the right as a second row
		// and does not replace the first.
		g.Server.Push("15-2", "{\"code\":0,\"content\":[{\"type\":\"world\",\"user_id\":\"10001\",\"content\":\"大家好\",\"userinfo\":{\"nickname\":\"赵云飞\",\"gender\":\"1\",\"hero_id\":\"10001\",\"vip\":\"3\"}}]}");
		g.See("^V_Chat/Scrollview/ChatItemRight\\(Clone\\)\\[1\\]/Content: 大家好");
		// Tabs 1 and 2 load the other two channels.
		g.Click("V_Chat/TabBtns1");
		g.See("^V_Chat/Scrollview/ChatItemLeft\\(Clone\\)/Name: .*典韦");
		g.Click("V_Chat/TabBtns2");
		g.See("^V_Chat/Scrollview/ChatItemLeft\\(Clone\\)/Content: 军团捐献别忘了。");
	}

	[Fact]
	public void FeedbackIsSentWithItsTypeAndTheListShowsTheGmReplies()
	{
		g.Home().Click("V_MainScene/ChatBtn");
		g.Click("V_Chat/TabBtns3");
		// The third type goes out as complaint, over HTTP rather than the socket, and the input is
		// cleared afterwards.
		g.Click("V_Chat/TabObjs3/FeedTabObjs0/FeedTypeBtn2");
		g.Type("V_Chat/TabObjs3/FeedTabObjs0/InputContent", "卡在登录界面");
		g.Click("V_Chat/TabObjs3/FeedTabObjs0/FeedSend");
		g.See("^V_Chat/TabObjs3/FeedTabObjs0/InputContent: \\[input\\] $");
		Assert.Equal(1, g.Sent("^HTTP feedback/create .*\"content\":\"卡在登录界面\", \"type\":\"complaint\""));
		g.Click("V_Chat/TabObjs3/FeedTabBtn1");
		// The GM replies appear as rows, the last at index 3.
		g.See("^V_Chat/TabObjs3/FeedTabObjs1/FeedScrollview/FeedItem\\(Clone\\)\\[1\\]/Content: 您好，奖励已通过邮件补发，请查收。");
		g.See("^V_Chat/TabObjs3/FeedTabObjs1/FeedScrollview/FeedItem\\(Clone\\)\\[3\\]/Content: 亲爱的玩家您好");
		// The list shown again replaces the rows.
		g.Click("V_Chat/TabObjs3/FeedTabBtn0");
		g.Click("V_Chat/TabObjs3/FeedTabBtn1");
		// Wait for the second list request, then Settle so its rows are built before checking that
		// none was appended.
		g.Until(() => g.Sent("^HTTP feedback/list ") == 2, "the second list");
		g.Settle();
		Assert.DoesNotMatch("FeedItem\\(Clone\\)\\[4\\]", g.Screen);
	}

	[Fact]
	public void APlayersPopupAddsBlocksLeavesAMessageAndOpensPrivateChat()
	{
		g.Home().Click("V_MainScene/ChatBtn");
		g.Click("V_Chat/Scrollview/ChatItemLeft(Clone)/IconBtn");
		// The popup opens from a chat row's icon and shows that player's name and power.
		g.See("^V_IconInfo/Name: .*孙尚香");
		g.See("^V_IconInfo/Power: 14200");
		g.Click("V_IconInfo/AddFriendBtn");
		g.See("Tips: 邀请已发出请等待对方确认！");
		// Adding sends 14-2 and blocking sends 14-4, each confirmed by a tip.
		g.Click("V_IconInfo/AddBlackBtn");
		g.See("Tips: 该玩家已被您加入黑名单！");
		g.Click("V_IconInfo/LeaverMsgBtn");
		g.Click("V_IconInfo/LeaveMsgObj/LeaveMsgSendBtn");
		// An empty message is refused locally. A typed one sends 21-3 with a fixed title and
		// closes the message box.
		g.See("Tips: 留言不能为空");
		g.Type("V_IconInfo/LeaveMsgObj/LeaveMsgInput", "明天一起打副本");
		g.Click("V_IconInfo/LeaveMsgObj/LeaveMsgSendBtn");
		g.See("Tips: 发送留言成功");
		Assert.DoesNotMatch("V_IconInfo/LeaveMsgObj", g.Screen);
		Assert.Equal(1, g.Sent("^SOCKET 14-2 .*\"friend_user_id\":\"10002\""));
		Assert.Equal(1, g.Sent("^SOCKET 14-4 .*\"friend_user_id\":\"10002\""));
		Assert.Equal(1, g.Sent("^SOCKET 21-3 .*\"user_id\":\"10002\", \"title\":\"好友留言\", \"content\":\"明天一起打副本\""));
		// Private chat closes the popup, fills the send name and shows the conversation.
		g.Click("V_IconInfo/ChatBtn");
		g.See("^V_Chat/SendObj/SendName: \\[input\\] 孙尚香");
		g.See("^V_Chat/Scrollview/ChatItemRight\\(Clone\\)/Content: 收到。");
		Assert.DoesNotMatch("V_IconInfo", g.Screen);
	}

	[Fact]
	public void FriendsAreListedDeletedBlockedInvitedSearchedAndUnblocked()
	{
		g.Home().Click("V_MainScene/FriendBtn");
		// The list shows two friends of 100, and the first row is online.
		g.See("^V_FriendsMain/Panels0/FriendNum: 2/100");
		g.See("^V_FriendsMain/Panels0/FriendPanel/FriendItem\\(Clone\\)\\[1\\]/Name: 典韦");
		g.See("^V_FriendsMain/Panels0/FriendPanel/FriendItem\\(Clone\\)/State: 在线");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)/GreenBtn");
		g.See("^V_FriendsMain/FriendCom/FriendComName: 孙尚香");
		g.Click("V_FriendsMain/FriendCom/FriendBtn3");
		g.See("^V_FriendsMain/DelectFriend/DelectNam: 孙尚香");
		// Deleting confirms by name and sends 14-3, and blocking the other row then sends 14-4.
		g.Click("V_FriendsMain/DelectFriend/DelectComfirm");
		g.See("Tips: 删除好友成功！");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)[1]/GreenBtn");
		g.Click("V_FriendsMain/FriendCom/FriendBtn4");
		g.See("Tips: 该玩家已被您加入黑名单！");
		Assert.Equal(1, g.Sent("^SOCKET 14-3 .*\"friend_user_id\":\"10002\""));
		Assert.Equal(1, g.Sent("^SOCKET 14-4 .*\"friend_user_id\":\"10003\""));
		// Three 14-1 requests in all, counting the one on opening. Settle lets the last list
		// finish before the next tab.
		g.Until(() => g.Sent("^SOCKET 14-1 ") == 3, "friend list refetches");
		g.Settle();

		g.Click("V_FriendsMain/TabBtns1");
		g.Click("V_FriendsMain/Panels1/NewFriendPanel/FriendItem(Clone)[1]/GreenBtn");
		g.Type("V_FriendsMain/AddFriendPanel/AddWords", "交个朋友");
		// An invite from the recommended list carries the typed words.
		g.Click("V_FriendsMain/AddFriendPanel/AddConfirm");
		g.See("Tips: 邀请已发出请等待对方确认！");
		Assert.Equal(1, g.Sent("^SOCKET 14-2 .*\"friend_user_id\":\"10005\", \"content\":\"交个朋友\""));
		g.Type("V_FriendsMain/Panels1/SearchName", "小乔");
		g.Click("V_FriendsMain/Panels1/SearchFriend");
		// Search sends 14-7 with the keyword.
		g.Until(() => g.Sent("^SOCKET 14-7 .*\"keyword\":\"小乔\"") == 1, "search");
		// An empty page keeps the rows and says so.
		g.Server.SetReply("14-7", "{\"code\":0,\"content\":{\"recommendlist\":[]}}");
		g.Click("V_FriendsMain/Panels1/RefreshRecommend");
		g.See("Tips: 没有更多好友可以显示！");
		g.See("^V_FriendsMain/Panels1/NewFriendPanel/FriendItem\\(Clone\\)/Name: 小乔");
		// Refreshing asks for page 2 with the same keyword.
		Assert.Equal(1, g.Sent("^SOCKET 14-7 .*\"keyword\":\"小乔\", \"page\":\"2\""));

		g.Click("V_FriendsMain/TabBtns3");
		g.See("^V_FriendsMain/Panels3/BlackNum: 2/100");
		g.See("^V_FriendsMain/Panels3/BlackPanel/FriendItem\\(Clone\\)\\[1\\]/GreenBtn/GreenBtnLabel: 解除");
		g.Click("V_FriendsMain/Panels3/BlackPanel/FriendItem(Clone)[1]/GreenBtn");
		// Unblocking needs a confirm and sends 14-5.
		g.Click("V_FriendsMain/BlackAlert/BlackCancleComfirm");
		g.See("Tips: 该玩家已被您移出黑名单！");
		Assert.Equal(1, g.Sent("^SOCKET 14-5 .*\"friend_user_id\":\"10005\""));
	}

	[Fact]
	public void ASecondFriendsPageShowsItsFriendAfterTheFirstPages()
	{
		// Raising friendnums to 3 while page one holds two friends adds a MoreFriend row at index
		// 2.
		g.Server.SetReply("14-1", Game.Reply("14-1").Replace("\"friendnums\":\"2\"", "\"friendnums\":\"3\""));
		g.Home().Click("V_MainScene/FriendBtn");
		g.See("^V_FriendsMain/Panels0/FriendNum: 3/100");
		// Page two holds one friend, 10005.
		g.Server.SetReply("14-1", "{\"code\":0,\"content\":{\"friendlist\":[{\"id\":\"3\",\"user_id\":\"10001\",\"status\":\"friend\",\"isendurance\":\"0\",\"passseconds\":\"60\",\"frienduserinfo\":{\"user_id\":\"10005\",\"nickname\":\"小乔\",\"gender\":\"1\",\"level\":\"40\",\"strength\":\"9000\",\"hero_id\":\"10001\",\"vip\":\"0\",\"socketid\":\"1\"}}],\"friendnums\":\"3\"}}");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)[2]/MoreFriend");
		// The page-two friend takes index 2, after the first page's rows, and no row appears at
		// index 3.
		g.See("^V_FriendsMain/Panels0/FriendPanel/FriendItem\\(Clone\\)\\[2\\]/Name: 小乔");
		g.See("^V_FriendsMain/Panels0/FriendPanel/FriendItem\\(Clone\\)\\[1\\]/Name: 典韦");
		Assert.Equal(1, g.Sent("^SOCKET 14-1 .*\"page\":\"2\""));
		Assert.DoesNotMatch("FriendItem\\(Clone\\)\\[3\\]", g.Screen);
		string first = Game.Reply("14-1");
		// Page one is cut before its second friend and closed with a count of 1, so the reload
		// after blocking holds a single row.
		g.Server.SetReply("14-1", first.Substring(0, first.IndexOf(",{\"id\":\"2\"")) + "],\"friendnums\":\"1\"}}");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)[1]/GreenBtn");
		g.Click("V_FriendsMain/FriendCom/FriendBtn4");
		// Blocking reloads from page 1, which makes the second page-1 request.
		g.Until(() => g.Sent("^SOCKET 14-1 .*\"page\":\"1\"") == 2, "page 1 after the block");
		g.Until(() => !g.Screen.Contains("FriendItem(Clone)[1]/Name"), "the blocked friend gone");
		g.See("^V_FriendsMain/Panels0/FriendPanel/FriendItem\\(Clone\\)/Name: 孙尚香");
	}

	[Fact]
	public void StaminaIsSentOnlyWhereAllowedAndReceivedGiftsAreClaimed()
	{
		g.Home().Click("V_MainScene/FriendBtn");
		g.See("^V_FriendsMain/RedPot/RedPotNum: 2");
		// The first click sends nothing. Only the second click's gift goes out, to 10002.
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)[1]/BlueBtn");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)/BlueBtn");
		g.See("Tips: 成功赠送1点体力！");
		Assert.Equal(1, g.Sent("^SOCKET 14-11 "));
		Assert.Equal(1, g.Sent("^SOCKET 14-11 .*\"friend_user_id\":\"10002\""));
		g.Click("V_FriendsMain/TabBtns2");
		// Eight claims remain, and each row states its day as today or yesterday.
		g.See("^V_FriendsMain/Panels2/GetPowerRemain: 8");
		g.See("^V_FriendsMain/Panels2/PowerScroll/FriendItem\\(Clone\\)/State: 今天");
		g.See("^V_FriendsMain/Panels2/PowerScroll/FriendItem\\(Clone\\)\\[1\\]/State: 昨天");
		g.Click("V_FriendsMain/Panels2/PowerScroll/FriendItem(Clone)[1]/OtherBtn");
		g.See("Tips: 成功领取1点体力！");
		// Claiming one gift sends 14-12 with its endurance id.
		Assert.Equal(1, g.Sent("^SOCKET 14-12 .*\"user_endurance_id\":\"502\""));
		g.Settle();
		// Settle first, so the 14-10 count taken before the one-key claim is final. The claim then
		// adds exactly one more, from page 1.
		int lists = g.Sent("^SOCKET 14-10 ");
		g.Click("V_FriendsMain/Panels2/GetAllPower");
		g.Tip("一键领取成功！");
		Assert.Equal(1, g.Sent("^SOCKET 14-13 "));
		g.Until(() => g.Sent("^SOCKET 14-10 .*\"page\":\"1\"") == lists + 1, "the list from page 1");
	}

	[Fact]
	public void AFriendIsChallengedAfterTheCountsAreShown()
	{
		g.Home().Click("V_MainScene/FriendBtn");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)[1]/GreenBtn");
		g.Click("V_FriendsMain/FriendCom/FriendBtn2");
		// The challenge panel shows 3 left and 5 possible before the fight.
		g.See("^V_FriendsMain/FriendChallenge/FriendRemain: 3");
		g.See("^V_FriendsMain/FriendChallenge/CanChallenge: 5");
		g.Click("V_FriendsMain/FriendChallenge/ChallengeComfirm");
		g.See("^V_Battle/ResultTitle: 战斗胜利", 30);
		Assert.Equal(1, g.Sent("^SOCKET 14-14 .*\"friend_user_id\":\"10003\""));
		// 14-14 opens the challenge and 14-15 reports round 1. Closing the result returns to the
		// friends list.
		Assert.Equal(1, g.Sent("^SOCKET 14-15 .*\"round\":\"1\", \"friend_user_id\":\"10003\""));
		g.Click("V_Battle/ResultBt");
		g.See("^V_FriendsMain/Panels0/FriendNum: 2/100");
	}

	[Fact]
	public void MailClaimsAttachmentsAnswersFriendRequestsAndPlaysReports()
	{
		// A mail sent after the login's server time is from today; one of 40 days shows its days.
		g.Server.SetReply("21-1", Game.Reply("21-1").Replace("1797160000", "1797170000").Replace("1796900000", "1793700000"));
		g.Home().Click("V_MainScene/MailBtn");
		// The first mail carries 20000 of an item, and the second is already claimed.
		g.See("^V_Mail/Grid/item0/Grid/icon0/Nums: 20000");
		g.See("^V_Mail/Grid/item1/Btn1Label: 已领取");
		g.Click("V_Mail/Grid/item0/Btn2");
		g.See("^V_Mail/RewardWindow/text: 恭喜你在竞技场中获得第12名，奖励已附上。");
		g.Click("V_Mail/Grid/item0/Btn1");
		// Claiming sends 21-7 and shows a reward list, then mail page 1 is loaded again.
		g.See("^V_Mail/SignInRewardMC\\(Clone\\)/Grid/icon\\[2\\]/Nums: 2");
		Assert.Equal(1, g.Sent("^SOCKET 21-7 .*\"user_mail_id\":\"301\""));
		g.Until(() => g.Sent("^SOCKET 21-1 .*\"page\":\"1\"") == 2, "mail reload");

		g.Click("V_Mail/TabBtns3");
		// With the changed times one mail reads today. On tab 2, where friend requests carry agree
		// and reject buttons, another reads 40 days ago.
		g.See("^V_Mail/Grid/item1/DataTime: 今天");
		g.Click("V_Mail/TabBtns2");
		g.See("^V_Mail/Grid/item1/DataTime: 40天前");
		g.See("^V_Mail/Grid/item0/Btn2Label: 拒绝");
		g.See("^V_Mail/Grid/item1/Btn1Label: 已同意");
		g.Click("V_Mail/Grid/item0/Btn1");
		g.See("Tips: 操作成功");
		g.Click("V_Mail/Grid/item0/Btn2");
		// Agreeing sends 14-6 with the mail id, and the reject follows asynchronously.
		Assert.Equal(1, g.Sent("^SOCKET 14-6 .*\"friend_user_id\":\"10002\", \"type\":\"agree\", \"mail_id\":\"9003\""));
		g.Until(() => g.Sent("^SOCKET 14-6 .*\"type\":\"reject\"") == 1, "reject");

		g.Click("V_Mail/TabBtns1");
		// On the report tab, the first mail's second button replays the fight with 11-6.
		g.See("^V_Mail/Grid/item0/Btn1Label: 去竞技");
		g.Click("V_Mail/Grid/item0/Btn2");
		g.See("^V_Battle/ResultTitle: 战斗胜利", 30);
		Assert.Equal(1, g.Sent("^SOCKET 11-6 .*\"reporter_id\":\"7001\", \"send_user_id\":\"10003\""));
		g.Click("V_Battle/ResultBt");
		// The guild invite's button leads to the create screen, because the player has no guild.
		g.See("^V_Mail/Grid/item2/Btn1Label: 去军团");
		g.Click("V_Mail/Grid/item2/Btn1");
		g.See("^V_GuildCreate/CreateBtn \\*");
	}

	[Fact]
	public void WithoutAGuildTheListIsSearchedAppliedToAndANamedGuildIsCreated()
	{
		g.Home().Click("V_MainScene/GuildBtn");
		// With no guild, the create screen lists guilds, one of them already applied to.
		g.See("^V_GuildCreate/Wrap/2/BtnLabel: 取消申请");
		g.See("^V_GuildCreate/Wrap/1/LeaderName: 马超");
		// The ranking's own 36-1 reply does not add to the list.
		g.Click("V_GuildCreate/RankingBtn");
		g.See("^V_RankingWindow/Grid/GuildRankItem\\(Clone\\)\\[2\\]/MidLabel2: 卧龙书院");
		Assert.DoesNotMatch("Wrap/1\\[1\\]", g.Screen);
		g.Click("V_RankingWindow/CloseBtn");
		g.Click("V_GuildCreate/Wrap/1/Btn");
		g.See("^V_GuildCreate/Wrap/1/BtnLabel: 取消申请");
		g.Click("V_GuildCreate/Wrap/2/Btn");
		g.See("^V_GuildCreate/Wrap/2/BtnLabel: 申请");
		// Apply and cancel flip each row's label and send 36-5 with the matching type.
		Assert.Equal(1, g.Sent("^SOCKET 36-5 .*\"type\":\"apply\", \"team_id\":\"3002\""));
		Assert.Equal(1, g.Sent("^SOCKET 36-5 .*\"type\":\"cancel\", \"team_id\":\"3003\""));
		// Search replaces the list with the reply's guild and sends the keyword with page 1.
		g.Server.SetReply("36-1", Game.Reply("36-1").Replace("凤鸣岐山", "虎啸龙吟"));
		g.Type("V_GuildCreate/SearchInput", "虎啸");
		g.Click("V_GuildCreate/SearchBtn");
		g.See("^V_GuildCreate/Wrap/2/Name: 虎啸龙吟");
		Assert.DoesNotMatch("凤鸣岐山", g.Screen);
		Assert.Equal(1, g.Sent("^SOCKET 36-1 .*\"keyword\":\"虎啸\", \"page\":\"1\""));

		g.Click("V_GuildCreate/CreateBtn");
		g.Type("V_GuildCreate/CreateObj/GuildInputName", "   ");
		// A name of only spaces is refused locally, so no 36-3 is sent.
		g.Click("V_GuildCreate/CreateObj/GoldCreateBtn");
		g.See("Tips: 联盟名不能为空");
		Assert.Equal(0, g.Sent("^SOCKET 36-3 "));
		g.Type("V_GuildCreate/CreateObj/GuildInputName", "龙腾四海");
		// The coin button sends type copper. The reply sets team_id and opens the hall with the
		// player as leader.
		g.Click("V_GuildCreate/CreateObj/CoinCreateBtn");
		g.See("Tips: 创建成功");
		g.See("^V_GuildMain/GuildExp: 1500/3000");
		g.See("^V_GuildMain/Post: 团长");
		Assert.Equal(1, g.Sent("^SOCKET 36-3 .*\"name\":\"龙腾四海\", \"type\":\"copper\""));
		Assert.Equal("3001", (string)g.Root.UserInfo["team_id"]);
	}

	[Fact]
	public void TheLeaderAppointsTransfersKicksSparsAndAuditsMembers()
	{
		InGuild();
		g.Click("V_GuildMain/BtnMenu/MembersBtn");
		g.See("^V_GuildMember/MemberNum: 3/20");
		g.Click("V_GuildMember/Grid/MemberItem(Clone)/Btn");
		// The leader's own row refuses quitting until the lead is transferred.
		g.See("Tips: 团长不能退出军团，请先转让军团长");
		string j = "V_GuildMember/JunwuPanel(Clone)", jp = "^V_GuildMember/JunwuPanel\\(Clone\\)";
		g.Click("V_GuildMember/Grid/MemberItem(Clone)[2]/Btn");
		g.See(jp + "/Btns2/BtnLabels2: 任命副团长");
		g.Click(j + "/Btns2");
		// Appointing sends 36-6 with type appoint and updates the post in place.
		g.See("^V_GuildMember/Grid/MemberItem\\(Clone\\)\\[2\\]/Post: 副团长");
		Assert.Equal(1, g.Sent("^SOCKET 36-6 .*\"user_id\":\"10003\", \"type\":\"appoint\""));
		g.Click("V_GuildMember/Grid/MemberItem(Clone)[2]/Btn");
		g.Click(j + "/Btns4");
		// Kicking asks for confirmation with the member's name, then sends remove and drops the
		// count to 2.
		g.See(jp + "/tipPanel\\(Clone\\)/Content: 是否要将关平踢出军团");
		g.Click(j + "/tipPanel(Clone)/ConfirmBtn");
		g.See("^V_GuildMember/MemberNum: 2/20");
		Assert.Equal(1, g.Sent("^SOCKET 36-6 .*\"user_id\":\"10003\", \"type\":\"remove\""));
		g.Click("V_GuildMember/Grid/MemberItem(Clone)[1]/Btn");
		// The vice leader's row offers dismissal. Its first button starts a sparring fight with
		// 36-30.
		g.See(jp + "/Btns2/BtnLabels2: 职位罢免");
		g.Click(j + "/Btns0");
		g.See("^V_Battle/ResultTitle: 战斗胜利", 30);
		Assert.Equal(1, g.Sent("^SOCKET 36-30 .*\"user_id\":\"10002\""));
		g.Click("V_Battle/ResultBt");

		g.Click("V_GuildMember/TabBtns1");
		g.See("^V_GuildMember/Grid/AuditItem\\(Clone\\)\\[1\\]/Name: 关银屏");
		g.Click("V_GuildMember/Grid/AuditItem(Clone)/AgreenBtn");
		// Agreeing removes that applicant, so the next one moves up to index 1.
		g.Until(() => !g.Screen.Contains("张苞"), "audit");
		g.See("^V_GuildMember/Grid/AuditItem\\(Clone\\)\\[1\\]/Name: 马岱");
		Assert.Equal(1, g.Sent("^SOCKET 36-8 .*\"user_id\":\"10004\", \"type\":\"agree\""));

		g.Click("V_GuildMember/TabBtns0");
		g.Click("V_GuildMember/Grid/MemberItem(Clone)[1]/Btn");
		g.Click(j + "/Btns3");
		g.Type("V_GuildPasswordValid/Input", "888888");
		// Transfer asks for the guild password. The request carries a 32-digit hex digest rather
		// than the typed text, and the row's post changes to leader.
		g.Click("V_GuildPasswordValid/ConfirmBtn");
		g.See("^V_GuildMember/Grid/MemberItem\\(Clone\\)\\[1\\]/Post: 团长");
		Assert.Equal(1, g.Sent("^SOCKET 36-6 .*\"user_id\":\"10002\", \"type\":\"transfer\", \"password\":\"2121d81000784cbd8761223a18abdfeb\""));
	}

	[Fact]
	public void AMemberCannotManageOrAuditButCanQuitTheGuild()
	{
		InGuild("0");
		g.Click("V_GuildMain/BtnMenu/ManagerBtn");
		// A member is refused both management and audit locally, so no 36-7 is sent.
		g.See("Tips: 只有团长和副团长才能管理军团");
		g.Click("V_GuildMain/BtnMenu/MembersBtn");
		g.Click("V_GuildMember/TabBtns1");
		g.See("Tips: 只有团长和副团长才能审核");
		Assert.Equal(0, g.Sent("^SOCKET 36-7 "));
		g.Click("V_GuildMember/Grid/MemberItem(Clone)/Btn");
		g.See("^V_GuildMember/JunwuPanel\\(Clone\\)/Btns0/BtnLabels0: 退出军团");
		g.Click("V_GuildMember/JunwuPanel(Clone)/Btns0");
		// Quitting sends 36-40, and the guild button then opens the create screen.
		g.See("Tips: 已退出军团");
		g.Click("V_MainScene/GuildBtn");
		g.See("^V_GuildCreate/CreateBtn \\*");
		Assert.Equal(1, g.Sent("^SOCKET 36-40 "));
	}

	[Fact]
	public void BuildingDonatesAndShowsTheNewGuildExp()
	{
		InGuild();
		g.Click("V_GuildMain/BuildBtn");
		g.See("^V_GuildBuild/NextLevelNeed: 3000");
		g.See("^V_GuildBuild/BuildDynamic: .*关平.*50");
		// The build screen replaces the hall.
		Assert.DoesNotMatch("V_GuildMain/", g.Screen);
		g.Click("V_GuildBuild/Btns3");
		// The fourth donation needs VIP 5. The second donates index 1 and updates exp,
		// contribution and coin from the reply.
		g.See("Tips: vip5开启该功能");
		g.Click("V_GuildBuild/Btns1");
		g.See("^V_GuildBuild/BulidExp: 1600");
		g.See("^V_GuildBuild/PersonalContribute: 900");
		g.See("^V_GuildBuild/Coin: 115000");
		Assert.Equal(1, g.Sent("^SOCKET 36-9 "));
		Assert.Equal(1, g.Sent("^SOCKET 36-9 .*\"index\":\"1\""));
		g.Click("V_GuildBuild/CloseBtn");
		// Closing brings the hall back with a second 36-2.
		g.Until(() => g.Sent("^SOCKET 36-2 ") == 2, "hall refresh");
	}

	[Fact]
	public void TheGuildShopSellsForContributionAndLocksHigherLevels()
	{
		InGuild();
		g.Click("V_GuildMain/ShopBtn");
		g.See("^V_GuildShop/Contribute: 800");
		// Only items above the shop's level show a need-level label.
		g.See("^V_GuildShop/Grid/ShopItem\\(Clone\\)\\[3\\]/NeedLevel: 军团商场3级开启");
		Assert.DoesNotMatch("ShopItem\\(Clone\\)\\[2\\]/NeedLevel", g.Screen);
		g.Click("V_GuildShop/Grid/ShopItem(Clone)/BuyBtn");
		g.See("Tips: 兑换成功");
		// Buying the first item spends 100 contribution, from 800 to 700, and shows the personal
		// limit left.
		g.See("^V_GuildShop/Contribute: 700");
		g.See("^V_GuildShop/Grid/ShopItem\\(Clone\\)/CanBuyNum: 个人 +可以买4个");
		Assert.Equal(1, g.Sent("^SOCKET 36-17 .*\"id\":\"1\", \"type\":\"0\""));
		g.Click("V_GuildShop/TabBtns1");
		// The guild tab sends 36-16 with type 1 and shows the guild-wide stock.
		g.See("^V_GuildShop/Grid/ShopItem\\(Clone\\)/CanBuyNum: 军团 +还剩5个");
		Assert.Equal(1, g.Sent("^SOCKET 36-16 .*\"type\":\"1\""));
	}

	[Fact]
	public void TheHallOpensMessagesNewsWorshipSettingsAndTeamChat()
	{
		InGuild();
		g.Click("V_GuildMain/MessageBtn");
		g.See("^V_GuildMessage/Grid/MessageItem\\(Clone\\)\\[1\\]/Content: 收到，准时上线。");
		g.Type("V_GuildMessage/MessageInput", "大家加油！");
		g.Click("V_GuildMessage/SendBtn");
		// A sent message is appended as a new row and sends 36-11.
		g.See("^V_GuildMessage/Grid/MessageItem\\(Clone\\)\\[2\\]/Content: 大家加油！");
		Assert.Equal(1, g.Sent("^SOCKET 36-11 .*\"content\":\"大家加油！\""));
		g.Click("V_GuildMessage/CloseBtn");
		g.Click("V_GuildMain/BtnMenu/DynamicBtn");
		g.See("^V_GuildMove/Grid/MoveItem\\(Clone\\)\\[2\\]/Content: 军团升到了2级");
		g.Click("V_GuildMove/CloseBtn");

		g.Click("V_GuildMain/GuangongBtn");
		g.See("^V_GuildVisitsGuangong/WorshipDynamic: .*孙尚香.*\\+20");
		g.Click("V_GuildVisitsGuangong/Btns0");
		// One worship raises contribution to 850. Another the same day is refused, so 36-15 is
		// sent once.
		g.See("^V_GuildVisitsGuangong/PersonalContribute: 850");
		g.Click("V_GuildVisitsGuangong/Btns1");
		g.See("Tips: 今天已经拜过关公了");
		Assert.Equal(1, g.Sent("^SOCKET 36-15 "));
		g.Click("V_GuildVisitsGuangong/CloseBtn");

		g.Click("V_GuildMain/BtnMenu/ManagerBtn");
		g.Click("V_GuildManager/NoticeBtn");
		// The notice editor opens filled with the current intro.
		g.See("^V_GuildInput/Input: \\[input\\] 欢迎各位英雄加入！");
		g.Type("V_GuildInput/Input", "每日建设，共同进步！");
		g.Click("V_GuildInput/ConfirmBtn");
		g.See("Tips: 修改成功");
		g.Click("V_GuildManager/PasswordBtn");
		g.Type("V_ChangeguildPassword/Input", "123");
		g.Click("V_ChangeguildPassword/ConfirmBtn");
		g.See("Tips: 密码修改成功");
		Assert.Equal(1, g.Sent("^SOCKET 36-12 .*\"intro\":\"每日建设，共同进步！\""));
		// The password is sent as a 32-digit hex digest, like the transfer's.
		Assert.Equal(1, g.Sent("^SOCKET 36-19 .*\"password\":\"20afc63422f93c1d3adf1ba1802f9049\""));
		g.Click("V_GuildManager/CloseBtn");

		g.Click("V_GuildMain/BtnMenu/ChatBtn");
		g.See("^V_Chat/Scrollview/ChatItemLeft\\(Clone\\)/Content: 军团捐献别忘了。");
	}

	[Fact]
	public void GuildPushesJoinAndRemoveThePlayer()
	{
		g.Home();
		// Pushes are handled on a later frame, so Until waits for team_id to change.
		g.Server.Push("36-1", "{\"code\":0,\"content\":{\"teamaction\":\"agree\",\"teaminfo\":{\"id\":\"3001\"},\"teammemberinfo\":{\"team_id\":\"3001\",\"user_id\":\"10001\",\"rank\":\"0\"}}}");
		g.Until(() => g.Root.UserInfo["team_id"].AsInt == 3001, "agree");
		g.Click("V_MainScene/GuildBtn");
		g.Click("V_GuildMain/BtnMenu/CloseBtn");
		// A remove push for the player's own id clears team_id to 0.
		g.Server.Push("36-1", "{\"code\":0,\"content\":{\"teamaction\":\"remove\",\"userinfo\":{\"user_id\":\"10001\"}}}");
		g.Until(() => g.Root.UserInfo["team_id"].AsInt == 0, "remove");
		g.Click("V_MainScene/GuildBtn");
		g.See("^V_GuildCreate/CreateBtn \\*");
	}

	[Fact]
	public void AViceLeaderChatsPrivatelyWithAnotherViceLeader()
	{
		InGuild("1");
		g.Click("V_GuildMain/BtnMenu/MembersBtn");
		g.Click("V_GuildMember/Grid/MemberItem(Clone)[1]/Btn");
		// A vice leader's menu on another vice leader's row offers private chat, which fills the
		// chat's send name.
		g.See("^V_GuildMember/JunwuPanel\\(Clone\\)/Btns2/BtnLabels2: 私聊");
		g.Click("V_GuildMember/JunwuPanel(Clone)/Btns2");
		g.See("^V_Chat/SendObj/SendName: \\[input\\] 孙尚香");
	}

	[Fact]
	public void DeletingAFriendSendsTheForceField()
	{
		g.Home().Click("V_MainScene/FriendBtn");
		g.Click("V_FriendsMain/Panels0/FriendPanel/FriendItem(Clone)/GreenBtn");
		g.Click("V_FriendsMain/FriendCom/FriendBtn3");
		g.Click("V_FriendsMain/DelectFriend/DelectComfirm");
		g.See("Tips: 删除好友成功！");
		// The force field is sent as the string True.
		Assert.Equal(1, g.Sent("^SOCKET 14-3 .*\"force\":\"True\""));
	}
}
