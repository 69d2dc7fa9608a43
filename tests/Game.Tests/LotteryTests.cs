/*
 * Drives the lottery wheel window through the host's commands and checks what it shows, charges,
 * grants and saves. Open seeds the player's diamonds, luck, weekly spin count and last-spin time,
 * then opens the window. The Item, Drawn and Box helpers look up parts of the live window, so they
 * only work after it is open. Across the tests one spin costs 20 diamonds and five spins cost 90:
 * 25 leaves 5, 19 and 89 fall short, and 20 and 90 are enough.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LotteryTests : GameTest
{
	static UILottery Open(int diamond, int luck = 0, int times = 0)
	{
		Player.Diamond = diamond;
		Player.LottoryLuckNum = luck;
		Player.LottoryTimes = times;
		// Setting the last spin to now keeps the seeded weekly count; the last test shows that a
		// time before this week clears it on opening.
		Player.LottoryLastTime = DateTime.Now;
		Run("call FunctionUtility.OpenUIRouleete");
		return UILottery.Instance;
	}

	static UILotteryItem Item(int slot)
	{
		return UILottery.Instance.transform.Find("Item_" + slot).GetComponent<UILotteryItem>();
	}

	/// <summary>
	/// lastRouletteIndex is counted from 0 while slot objects are named from Item_1, so index 3 is
	/// Item_4.
	/// </summary>
	static UILotteryItem Drawn()
	{
		return Item(Player.lastRouletteIndex + 1);
	}

	/// <summary>
	/// Boxes are numbered from 1 here, matching the Box1 and Box2 names clicked below.
	/// </summary>
	static UILotteryRewardBox Box(int n)
	{
		return UILottery.Instance.uiLotteryRewardBoxes[n - 1];
	}

	[Fact]
	public void OpeningShowsTheSlotsLuckSpinsCountdownAndDiamonds()
	{
		UILottery win = Open(35, 7, 3);
		string screen = Screen();
		Assert.Contains("ImgIcon sprite=head_1002\n        TxtName text=\"赤练鞭女\"\n        TxtNum text=\"X1\"", screen.Replace("\r", ""));
		Assert.Contains("TxtNum text=\"X20000\"", screen);
		Assert.True(Item(4).ImgIsRarity.enabled && Item(11).ImgIsRarity.enabled);
		Assert.False(Item(1).ImgIsRarity.enabled);
		Assert.Contains("TxtDiamondNum text=\"35\"", screen);
		Assert.Contains("TxtLuckPoint text=\"7\"", screen);
		Assert.Contains("TxtRoTimes text=\"3\"", screen);
		DateTime now = DateTime.Now;
		// Days left until the end of Sunday. ((day + 6) % 7) makes Monday 0, so on a Wednesday (3)
		// it is 9 % 7 = 2 and 6 - 2 = 4 days, then 23-hour and 59-minute remainders. The check can
		// fail if the minute turns between Open and Screen.
		Assert.Contains(string.Format("TxtTimeCount text=\"{0}天{1:00}:{2:00}:", 6 - ((int)now.DayOfWeek + 6) % 7, 23 - now.Hour, 59 - now.Minute), screen);
		Assert.Equal(0.11f, win.ImgLuckStone.material.GetFloat("_Progress"), 3);
	}

	[Fact]
	public void OneSpinSpendsDiamondsWalksTheWheelAndGrantsTheDrawnSlot()
	{
		Open(25);
		Run("click UILottery/BtnBuyOnce");
		Run("wait 1");
		// One second after the click the result dialog is still hidden while the wheel walks; ten
		// seconds later exactly one of the 14 slots is lit.
		Assert.False(UILottery.Instance.uiLotteryRewardDlg.gameObject.activeSelf);
		Run("wait 10");
		DataRoulette data = Drawn().mData;
		Assert.True(Drawn().ImgHighLight.enabled);
		Assert.Single(Enumerable.Range(1, 14), i => Item(i).ImgHighLight.enabled);
		// Type 1 pays gold and type 2 pays diamonds, less the 5 left from 25 after the spin; any
		// other type is a backpack item whose EditId is the parsed rouletteId.
		int got = data.rouletteType == 1 ? Player.Gold : data.rouletteType == 2 ? Player.Diamond - 5
			: Player.mBackPack.mItems.Single(i => i.EditId == int.Parse(data.rouletteId)).Number;
		Assert.Equal(data.num, got);
		string screen = Screen();
		Assert.Contains("name1 text=\"" + data.name + "\"", screen);
		Assert.Contains("num text=\"x" + data.num + "\"", screen);
		Assert.Contains("TxtDiamondNum text=\"" + Player.Diamond + "\"", screen);
		Assert.Contains("TxtLuckPoint text=\"1\"", screen);
		// The saved PlayerSelf JSON already holds the new luck and count, so a spin is saved at
		// once.
		Assert.Contains("\"LottoryLuckNum\":1,\"LottoryTimes\":1", PlayerPrefs.GetString("PlayerSelf"));
	}

	[Fact]
	public void ShortOfDiamondsThePromptLeadsToRechargeOrHides()
	{
		Open(19);
		Run("click UILottery/BtnBuyOnce");
		Assert.Contains("uiLotteryNoMoneyTips", Screen());
		Assert.Equal(0, Player.LottoryLuckNum);
		Assert.Equal(19, Player.Diamond);
		Run("click uiLotteryNoMoneyTips/btnCancle");
		Assert.DoesNotContain("uiLotteryNoMoneyTips", Screen());
		// One short of the five-spin price: both close buttons only hide the prompt, while the
		// confirm button swaps the lottery for the recharge window without counting a spin.
		Player.Diamond = 89;
		Run("click UILottery/BtnBuyMulty");
		Run("click uiLotteryNoMoneyTips/btnClose");
		Assert.DoesNotContain("uiLotteryNoMoneyTips", Screen());
		Run("click UILottery/BtnBuyMulty");
		Run("click uiLotteryNoMoneyTips/btnSure");
		string screen = Screen();
		Assert.Contains("UIRecharge", screen);
		Assert.DoesNotContain("UILottery", screen);
		Assert.Equal(0, Player.LottoryTimes);
	}

	[Fact]
	public void FiveSpinsDrawFiveShownOneByOne()
	{
		UILottery win = Open(90);
		Run("click UILottery/BtnBuyMulty");
		// Luck and spin count rise by five on the click itself, and results are then added one by
		// one: one cell by 1.2 seconds, all five by 3.2.
		Assert.Equal(5, Player.LottoryLuckNum);
		Assert.Equal(5, Player.LottoryTimes);
		GameObject grid = win.uiLotteryRewardDlg.grid;
		Run("wait 1.2");
		Assert.Single(grid.GetComponentsInChildren<UILotteryRewardItem>());
		Run("wait 2");
		UILotteryRewardItem[] cells = grid.GetComponentsInChildren<UILotteryRewardItem>();
		Assert.Equal(5, cells.Length);
		Assert.All(cells, c => Assert.NotEmpty(c.name1.text));
		Assert.Contains("TxtRoTimes text=\"5\"", Screen());
	}

	[Fact]
	public void OddsThatDoNotAddUpToAWholeNumberStillDraw()
	{
		// Entry 1 is replaced by odds whose one tiny probability cannot sum to a whole, and with
		// the seed fixed at 2 the draw still lands on index 0. The table is static and shared, so
		// it is restored in finally.
		DataRouletteProbability odds = DataCache.RouletteProbabilityMap[1];
		DataCache.RouletteProbabilityMap[1] = new DataRouletteProbability { drawNum = 1, probability1 = 0.00015f };
		try
		{
			Open(20);
			UnityEngine.Random.InitState(2);
			Run("click UILottery/BtnBuyOnce");
			Assert.Equal(0, Player.lastRouletteIndex);
			Assert.Equal(1, Player.LottoryTimes);
		}
		finally
		{
			DataCache.RouletteProbabilityMap[1] = odds;
		}
	}

	[Fact]
	public void RareDrawResetsLuckAndItsOwnedPartnerSlotShowsTheNextRow()
	{
		// At luck 95 the spin lands on index 3 or 10, which are the rare slots 4 and 11. These
		// grant partner 1002 or 1003 and reset luck to 0. Once the partner is owned, the slot
		// shows the diamond entry and stays rare.
		Open(20, 95);
		Run("click UILottery/BtnBuyOnce");
		Run("wait 10");
		Assert.Contains(Player.lastRouletteIndex, new[] { 3, 10 });
		Assert.True(Player.HasTargetPartner(Player.lastRouletteIndex == 3 ? 1002 : 1003));
		Assert.Equal(0, Player.LottoryLuckNum);
		Assert.Contains("TxtLuckPoint text=\"0\"", Screen());
		Assert.Equal("钻石", Drawn().TxtName.text);
		Assert.True(Drawn().ImgIsRarity.enabled);
	}

	[Fact]
	public void OwnedRarePartnersGiveTheirNextRowsDiamonds()
	{
		Player.AddPartner(1002);
		Player.AddPartner(1003);
		Open(20, 95);
		// With both rare partners owned, slots 4 and 11 show 200 and 300. The 20 diamonds pay
		// exactly for the spin, so the balance after it equals the prize, and a partner count
		// still at three shows no partner was added.
		Assert.Equal("X200", Item(4).TxtNum.text);
		Assert.Equal("X300", Item(11).TxtNum.text);
		Run("click UILottery/BtnBuyOnce");
		Assert.Contains(Player.Diamond, new[] { 200, 300 });
		Assert.Equal(0, Player.LottoryLuckNum);
		Assert.Equal(3, Player.mPartners.Count);
	}

	[Fact]
	public void BoxesFollowThisWeeksSpinsAndPayOnce()
	{
		Open(40, 0, 9);
		Run("wait 0.1");
		Assert.True(Box(1).ImgGetReward.enabled);
		Assert.True(Box(2).ImgCover.enabled && !Box(2).ImgGetReward.enabled);
		Run("click Box2/BtnBox");
		// Nine spins fill box 1; box 2 shows one more spin needed with nine done, so it needs ten.
		Assert.Equal("1", UILottery.Instance.uiLotteryBoxReward.TxtNeedPoint.text);
		Assert.Equal("9", UILottery.Instance.uiLotteryBoxReward.TxtGotPoint.text);
		Run("click uiLotteryBoxReward/BtnBuyOnce");
		Assert.Equal(10, Player.LottoryTimes);
		Assert.False(UILottery.Instance.uiLotteryBoxReward.gameObject.activeSelf);
		Assert.True(Box(2).ImgGetReward.enabled);
		int diamond = Player.Diamond;
		// Clicking twice checks that the box pays its 20 diamonds only once.
		Run("click Box2/BtnBox");
		Run("click Box2/BtnBox");
		Assert.Equal(diamond + 20, Player.Diamond);
		Run("wait 10");
		Run("click UILottery/BtnBuyOnce");
		// After the next spin, box 2 shows as taken, box 1 is still waiting to be claimed and box
		// 3 stays covered.
		Assert.True(Box(2).ImgGot.enabled && Box(1).ImgGetReward.enabled);
		Assert.True(Box(3).ImgCover.enabled && !Box(3).ImgGot.enabled);
	}

	[Fact]
	public void RulesOpenAndCloseAndANewWeekStartsOver()
	{
		// Puts the last spin on the Sunday before this week's Monday: on a Wednesday, -(3 + 6) % 7
		// - 1 is -3. Opening then clears the weekly counts and boxes but keeps luck.
		Player.LottoryLastTime = DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek + 6) % 7 - 1);
		Player.LottoryTimes = 12;
		Player.LottoryTimesUsed = 15;
		Player.LottoryLuckNum = 7;
		Run("call FunctionUtility.OpenUIRouleete");
		Run("wait 0.1");
		Assert.Equal(0, Player.LottoryTimes);
		Assert.Equal(0, Player.LottoryTimesUsed);
		Assert.Contains("TxtRoTimes text=\"0\"", Screen());
		Assert.Contains("TxtLuckPoint text=\"7\"", Screen());
		Assert.False(Box(1).ImgGot.enabled || Box(1).ImgGetReward.enabled);
		Run("click UILottery/BtnRule");
		Assert.Contains("UILotteryRule", Screen());
		Run("click UILotteryRule/btnClose");
		Assert.DoesNotContain("UILotteryRule", Screen());
	}
}
