/*
 * Checks DataCache lookups against known table rows, with null for unknown ids, and how multi-row
 * monster groups and drama lines are gathered. Also covers the ToolUtility helpers for parsing
 * item strings, camp checks, billing prompts, the first-game flag, random paths, the UI root and
 * backpack queries. Expected values are read straight from the loaded tables.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
	[Fact]
	public void EveryLookupAnswersFromItsTableAndNullForAnUnknownId()
	{
		Assert.Equal("skill_101", DataCache.GetSkillById(101).icon);
		Assert.Equal(2, DataCache.GetSkillChainById(2).ID);
		Assert.Equal("赤练鞭女", DataCache.GetHeroById(Global.BianNId).name);
		Assert.Equal("fx_debut", DataCache.GetMonsterById(5004).debut);
		Assert.Equal("强化石", DataCache.GetPropsById(2003).name);
		Assert.True(DataCache.GetFubenById(30001).shiwan);
		Assert.Equal("click", DataCache.GetSoundById("click").id);
		Assert.Equal(5000, DataCache.GetMallItemById(2).price);
		Assert.Equal("buff_atk", DataCache.GetBuffById(1).tipIcon);
		Assert.Equal("UIRecharge", DataCache.GetUiDataById((int)WindowID.WindowID_Recharge).prefab);
		Assert.Equal(100, DataCache.GetRechargeAwardById(1).gainDiamond);
		Assert.Equal("KAIFU2016", DataCache.GetECodeDataById(2).giftCode);
		Assert.NotNull(DataCache.GetEquipById(3001));
		Assert.NotNull(DataCache.GetFuncOpenTipById(1));
		// Run prints a call's result as text, so an unknown hero id comes back as "null".
		Assert.Equal("null", Run("call DataCache.GetHeroById 9").Trim());
		Assert.Null(DataCache.GetSkillById(9));
		Assert.Null(DataCache.GetSkillChainById(9));
		Assert.Null(DataCache.GetMonsterById(9));
		Assert.Null(DataCache.GetPropsById(9));
		Assert.Null(DataCache.GetEquipById(9));
		Assert.Null(DataCache.GetFubenById(9));
		Assert.Null(DataCache.GetSoundById("nope"));
		Assert.Null(DataCache.GetMallItemById(9));
		Assert.Null(DataCache.GetBuffById(9));
		Assert.Null(DataCache.getChargeItemById(9));
		Assert.Null(DataCache.GetUiDataById(999));
		Assert.Null(DataCache.GetRechargeAwardById(9));
		Assert.Null(DataCache.GetECodeDataById(9));
		Assert.Null(DataCache.GetFuncOpenTipById(9));
	}

	[Fact]
	public void GroupRowsFoldIntoMonsterGroupsByConsecutiveId()
	{
		// Group 3 keeps its rows in order, including two rows for monster 5002.
		Assert.Equal(new[] { 5002, 5002, 5003 }, DataCache.GetMonsterGroupById(3).mMonstersList.Select(m => m.mMonsterId));
		MonsterGroup boss = DataCache.GetMonsterGroupById(4);
		// In group 4 only the second row is the boss; it carries drops "2003,1", 250 gold on kill
		// and scale 1.2.
		Assert.False(boss.mMonstersList[0].mIsBoss);
		MonsterInfo last = boss.mMonstersList[1];
		Assert.True(last.mIsBoss);
		Assert.Equal("2003,1", last.mDrops);
		Assert.Equal(250, last.mGoldKilled);
		Assert.Equal(1.2f, last.scale);
		// Ids 0 and 99 give no group.
		Assert.Null(DataCache.GetMonsterGroupById(0));
		Assert.Null(DataCache.GetMonsterGroupById(99));
	}

	[Fact]
	public void DramaRowsOfOneIdStayTogetherInOrder()
	{
		var lines = DataCache.GetDramaDataById(1);
		// Id 1 has three drama lines in row order; id 2 has none.
		Assert.Equal(3, lines.Count);
		Assert.StartsWith("山贼", lines[0].content);
		Assert.StartsWith("好，", lines[2].content);
		Assert.Null(DataCache.GetDramaDataById(2));
	}

	[Fact]
	public void SevenDayRewardIsFoundByDayAndWeek()
	{
		// With the second argument true, day 3 is found in week 1.
		DataSign sign = DataCache.Get7DayItemById(3, true);
		Assert.Equal(3, sign.fate);
		Assert.Equal(1, sign.week);
		// only first-week rows are in the table
		Assert.Null(DataCache.Get7DayItemById(3));
		// Day 8 is not found even with the week flag set.
		Assert.Null(DataCache.Get7DayItemById(8, true));
	}

	[Fact]
	public void ItemIdsAreFoundByBigAndSmallType()
	{
		// Big type CaiLiao splits by small type: 1 gives 2003 to 2006 and 0 gives 2001 and 2002; a
		// pair with no items gives an empty result, not null.
		Assert.Equal(new[] { 2003, 2004, 2005, 2006 }, DataCache.GetTargetTypeIds((int)ItemBigType.CaiLiao, 1));
		Assert.Equal(new[] { 2001, 2002 }, DataCache.GetTargetTypeIds((int)ItemBigType.CaiLiao, 0));
		Assert.Empty(DataCache.GetTargetTypeIds(2, 0));
	}

	[Fact]
	public void LoadingTipIsRandomAmongAllTips()
	{
		Assert.Contains("。", Run("call DataCache.GetLoadingTipRandom"));
		// Seeding Unity's Random with 12 makes the 60 draws repeatable; none is empty and they
		// cover 5 different tips.
		Random.InitState(12);
		var tips = Enumerable.Range(0, 60).Select(i => DataCache.GetLoadingTipRandom()).ToList();
		Assert.DoesNotContain(tips, string.IsNullOrEmpty);
		Assert.Equal(5, tips.Distinct().Count());
	}

	[Fact]
	public void ItemsAndEquipmentAreReadFromStringsSkippingBadEntries()
	{
		// Entries are "id,count" pairs split on ';': "x,3" has no numeric id, 9999 is dropped and
		// "2003" lacks a count, so only 2001 x2 and 2002 x4 remain.
		var items = ToolUtility.GetItemsByString("2001,2;x,3;9999,1;2003;2002,4");
		Assert.Equal(new[] { 2001, 2002 }, items.Select(i => i.EditId));
		Assert.Equal(new[] { 2, 4 }, items.Select(i => i.Number));
		Assert.Empty(ToolUtility.GetItemsByString(""));
		// The equipment parser keeps 3001 from the first and last entries, drops 3009 and the
		// count-less 3002, and makes one entry, not two, from "3001,2"; empty or null input gives
		// an empty list.
		Assert.Equal(new[] { 3001, 3001 }, ToolUtility.GetEquipListByString("3001,1;3009,1;3002;3001,2"));
		Assert.Empty(ToolUtility.GetEquipListByString(null));
	}

	[Fact]
	public void OnlyDifferentCampsHitAndPveNeverHitsPve()
	{
		// Different camps can hit in either order; the same camp cannot, whether PVE or Player.
		Assert.Equal("True", Run("call ToolUtility.CheckCampCanHit RoleCamp_Player RoleCamp_PVE").Trim());
		Assert.True(ToolUtility.CheckCampCanHit(RoleCamp.RoleCamp_PVE, RoleCamp.RoleCamp_Player));
		Assert.False(ToolUtility.CheckCampCanHit(RoleCamp.RoleCamp_PVE, RoleCamp.RoleCamp_PVE));
		Assert.False(ToolUtility.CheckCampCanHit(RoleCamp.RoleCamp_Player, RoleCamp.RoleCamp_Player));
	}

	[Fact]
	public void BillingPromptsOfferThePackForTheShortfall()
	{
		// With 0 diamonds a 50 shortfall offers the 8-yuan 96-diamond pack, and a 1-gold shortfall
		// the 2-yuan 20000-gold pack.
		Assert.Equal("钻石不足，是否花费 8 元购买 96钻石 ,确认购买？", Run("call ToolUtility.GetJiFeiTip 50").Trim());
		Assert.Equal("铜钱不足，是否花费 2 元购买 2万铜钱 ,确认购买？", ToolUtility.GetJiFeiTipGold(1));
		Redeem("XHYX2024");
		// After the code gives 20 diamonds and 10000 gold those amounts are affordable; 50
		// diamonds leaves 30 short and offers the 4-yuan 45-diamond pack, 50000 gold leaves 40000
		// short and offers the 4-yuan 40000-gold pack.
		Assert.Equal("是否花费 20 钻石购买？", ToolUtility.GetJiFeiTip(20));
		Assert.Equal("钻石不足，是否花费 4 元购买 45钻石 ,确认购买？", ToolUtility.GetJiFeiTip(50));
		Assert.Equal("是否花费 10000 铜钱购买？", ToolUtility.GetJiFeiTipGold(10000));
		Assert.Equal("铜钱不足，是否花费 4 元购买 4万铜钱 ,确认购买？", ToolUtility.GetJiFeiTipGold(50000));
		Assert.Equal("是否花费1元购买一元礼包,确认购买？", Run("call ToolUtility.GetRMBPayTip OneYuan").Trim());
	}

	[Fact]
	public void FirstGameFlagIsKeptInPlayerPrefs()
	{
		// With no flag stored this is the first game; MakeGameFlag stores 1 under
		// Global.FirstGame.
		Assert.Equal("True", Run("call ToolUtility.CheckFirstGame").Trim());
		Run("call ToolUtility.MakeGameFlag");
		Assert.False(ToolUtility.CheckFirstGame());
		Assert.Equal(1, PlayerPrefs.GetInt(Global.FirstGame));
	}

	[Fact]
	public void RandomPathAndRootNode()
	{
		Vector3 start = new Vector3(10, 20, 5), end = new Vector3(500, 0, 5);
		// The middle point is random, so 20 samples check it stays 201 to 300 left of and 300 to
		// 399 above the start while the ends keep the start and end x.
		for (int i = 0; i < 20; i++)
		{
			var path = ToolUtility.getRandomPath(start, end);
			Assert.Equal(3, path.Count);
			Assert.Equal(start.x, path[0].x);
			Assert.Equal(end.x, path[2].x);
			Assert.InRange(path[1].x - start.x, -300, -201);
			Assert.InRange(path[1].y - start.y, 300, 399);
			}
		// GetRootNode climbs from a child root to UIRoot, returns UIRoot for itself and null for
		// null.
		GameObject root = GameObject.Find(Global.UIRoot);
		Assert.Same(root, ToolUtility.GetRootNode(GameObject.Find(Global.UINormalRoot)));
		Assert.Same(root, ToolUtility.GetRootNode(root));
		Assert.Null(ToolUtility.GetRootNode(null));
	}

	[Fact]
	public void BackpackIsQueriedByBigAndSmallType()
	{
		// With both codes redeemed, CaiLiao holds 2001 and 2003; small type 1 gives the single
		// 2003 stack of 5.
		Redeem("XHYX2024");
		Redeem("XINSHOU888");
		Assert.Equal(new[] { 2001, 2003 }, ToolUtility.GetAllPropsByType(ItemBigType.CaiLiao).Select(i => i.EditId));
		var stones = ToolUtility.GetAllPropsByType(ItemBigType.CaiLiao, 1);
		Assert.Equal(5, stones.Single().Number);
		Assert.Equal(2001, ToolUtility.GetAllPropsByType(ItemBigType.CaiLiao, 0).Single().EditId);
	}
}
