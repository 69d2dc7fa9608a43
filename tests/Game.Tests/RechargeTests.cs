/*
 * Drives the recharge, VIP, first and second recharge award and recharge activity windows through
 * Run clicks, then checks the Screen dump, the logged SDK result and the player's currencies and
 * backpack. In each test the first buy click, made before
 * UnityPlayerNativeActivity.PaySucceedsForTest is set to true, fails. The test sets the flag
 * before the paying click. Count and Goods turn the screen text and the backpack into numbers to
 * compare.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RechargeTests : GameTest
{
	/// <summary>
	/// Counts the non-overlapping occurrences of text in the screen dump; Regex.Escape makes
	/// characters such as the parentheses in "(Clone)" match literally.
	/// </summary>
	static int Count(string screen, string text)
	{
		return Regex.Matches(screen, Regex.Escape(text)).Count;
	}

	/// <summary>
	/// Sums Number over every backpack stack with the given EditId, so split stacks add up and an
	/// absent item gives 0.
	/// </summary>
	static int Goods(int id)
	{
		return Player.mBackPack.mItems.Where(i => i.EditId == id).Sum(i => i.Number);
	}

	[Fact]
	public void RechargeWindowShowsTenPacksPaysOneAndShowsTheSpecialGiftOnClose()
	{
		Run("call FunctionUtility.OpenUIRecharge");
		string screen = Screen();
		Assert.Equal(10, Count(screen, "ChargeItem(Clone)"));
		// The first pack is 20000 gold for 2 yuan with the gold1 icon; [^C]+ cannot cross another
		// "C", so the 20-diamond pack for 2 yuan must be the very next ChargeItem.
		Assert.Matches("20000铜钱\"\\s+mPrice text=\"2元\"\\s+mIcon sprite=gold1[^C]+ChargeItem\\(Clone\\)\\s+mCoinNum text=\"20钻石\"\\s+mPrice text=\"2元\"\\s+mIcon sprite=diamond1", screen);
		Assert.Contains("mCoinNum text=\"450钻石\"\n          mPrice text=\"30元\"\n          mIcon sprite=diamond5", screen);
		// On the Normal platform the window has no tabs.
		Assert.DoesNotContain("Tab1", screen);

		// Without the test flag the buy click logs a failed payment with code 101 and grants no
		// gold.
		Assert.Contains("SDK payFailed 101", Logged("click ChargeItem(Clone)/mBuyBtn"));
		Assert.Equal(0, Player.Gold);
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		// The first buy button belongs to the 20000-gold pack, so a paid click raises gold from 0
		// to 20000 and counts one successful recharge.
		Run("click ChargeItem(Clone)/mBuyBtn");
		Assert.Equal(20000, Player.Gold);
		Assert.Equal(1, Player.RechargeSuccCount);

		// Closing the recharge window brings up UINewActBuff in its place.
		Run("click UIRecharge/mClose");
		screen = Screen();
		Assert.DoesNotContain("UIRecharge", screen);
		Assert.Contains("UINewActBuff", screen);
	}

	[Fact]
	public void OtherPlatformsShowTabsWithTheirTipAndTheSpecialTabPaysAs360()
	{
		// Global.Platform is static, so the finally block puts it back to Normal for later tests
		// even when an assertion fails.
		try
		{
			Global.Platform = PlatformType.PT360;
			Run("call FunctionUtility.OpenUIRecharge");
			string screen = Screen();
			Assert.Contains("Tab2\n          mTip text=\"" + Global.ChongzhiTip360 + "\"", screen);
			// Tab1 starts selected, with its mSelected marker before mTabBtn in the dump; after
			// the Tab2 click the marker moves to Tab2.
			Assert.Matches("Tab1\\s+mSelected\\s+mTabBtn", screen);
			Run("click Tab2/mTabBtn");
			screen = Screen();
			Assert.Matches("Tab1\\s+mTabBtn", screen);
			Assert.Contains("Tab2\n          mTip text=\"" + Global.ChongzhiTip360 + "\"\n          mSelected", screen);
			Assert.Equal(10, Count(screen, "ChargeItem(Clone)"));
			UnityPlayerNativeActivity.PaySucceedsForTest = true;
			// The first buy button on the Tab2 page logs a success with code 1101 and grants the
			// same 20000 gold.
			Assert.Contains("SDK paySuccess 1101", Logged("click ChargeItem(Clone)/mBuyBtn"));
			Assert.Equal(20000, Player.Gold);

			Run("click UIRecharge/mClose");
			// The tip shown follows the platform set when the window opens.
			Global.Platform = PlatformType.PTXiaomi;
			Run("call FunctionUtility.OpenUIRecharge");
			Assert.Contains("mTip text=\"" + Global.ChongzhiTipXiaomi + "\"", Screen());
		}
		finally
		{
			Global.Platform = PlatformType.Normal;
		}
	}

	[Fact]
	public void AVipBoughtWithRedeemedDiamondsClaimsItsGiftOnce()
	{
		// The redeemed code gives exactly the 20 diamonds the VIP costs.
		Redeem("XHYX2024");
		Run("call FunctionUtility.OpenUIVip");
		Assert.Contains("m_Icon sprite=NoVip", Screen());
		Assert.Contains("m_ConfirmTip text=\"是否花费 20 钻石购买？\"", Screen());

		// Two clicks complete the purchase: the player is VIP, the confirm tip is gone and the 20
		// diamonds are spent.
		Run("click UIVip/m_VipBtn");
		Run("click UIVip/m_VipBtn");
		string screen = Screen();
		Assert.True(Player.Vip.IsVip);
		Assert.Contains("m_Icon sprite=Ungain", screen);
		Assert.DoesNotContain("m_ConfirmTip", screen);
		Assert.Equal(0, Player.Diamond);

		Run("wait 1");
		// Claiming the gift adds 20 diamonds and disables the button; a second GainVipGiftDaily on
		// the same day adds nothing.
		Run("click UIVip/m_VipBtn");
		Assert.Contains("m_VipBtn [button, disabled]", Screen());
		Assert.Contains("m_Icon sprite=HasGain", Screen());
		Assert.Equal(20, Player.Diamond);
		GameBrain.Instance.GainVipGiftDaily();
		Assert.Equal(20, Player.Diamond);

		// Back-dating the last claim by a day lets the daily gift pay again, taking diamonds from
		// 20 to 40.
		Player.Vip.mGainDate = DateTime.Today.AddDays(-1);
		GameBrain.Instance.GainVipGiftDaily();
		Assert.Equal(40, Player.Diamond);
	}

	[Fact]
	public void AVipShortOfDiamondsOffersTheDiamondPack()
	{
		Run("call FunctionUtility.OpenUIVip");
		// With 0 diamonds the confirm text offers the 2-yuan 20-diamond pack instead of spending
		// diamonds.
		Assert.Contains("钻石不足，是否花费 2 元购买 20钻石", Screen());
		Assert.Contains("SDK payFailed 106", Logged("click UIVip/m_VipBtn"));
		GameBrain.Instance.GainVipGiftDaily();
		Assert.False(Player.Vip.IsVip);
		Assert.Equal(0, Player.Gold);

		// A successful payment only buys the 20 diamonds; the player stays non-VIP and still sees
		// NoVip.
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("wait 1");
		Run("click UIVip/m_VipBtn");
		Assert.False(Player.Vip.IsVip);
		Assert.Equal(20, Player.Diamond);
		Assert.Contains("m_Icon sprite=NoVip", Screen());
	}

	[Fact]
	public void FirstAndSecondRechargeAreClaimedInTurn()
	{
		Run("call FunctionUtility.OpenUIRechargeAward");
		Assert.Contains("UIFirstRecharge\n      m_RechargeBtn", Screen());
		Assert.DoesNotContain("m_GainBtn", Screen());
		// An unpaid click leaves the recharge count at 0.
		Run("click UIFirstRecharge/m_RechargeBtn");
		Assert.Equal(0, Player.RechargeSuccCount);

		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("click UIFirstRecharge/m_RechargeBtn");
		// The paid recharge gives 160 diamonds; the claim then adds 50000 gold, 100 diamonds (160
		// to 260) and 10 of item 2003, and the window moves on to the second recharge.
		Assert.Equal(160, Player.Diamond);
		Assert.Contains("UIFirstRecharge\n      m_GainBtn", Screen());
		Run("click UIFirstRecharge/m_GainBtn");
		Assert.Equal(1, Player.FirstRechargeRewardGainCount);
		Assert.Equal(50000, Player.Gold);
		Assert.Equal(260, Player.Diamond);
		Assert.Equal(10, Goods(2003));
		Assert.Contains("UISecondRecharge\n      m_RechargeBtn", Screen());

		// PaySucceedsForTest is still true, so the second recharge pays at once; its claim lifts
		// gold from 50000 to 150000 and gives 3 of item 2004.
		Run("click UISecondRecharge/m_RechargeBtn");
		Run("click UISecondRecharge/m_GainBtn");
		Assert.Equal(2, Player.FirstRechargeRewardGainCount);
		Assert.Equal(150000, Player.Gold);
		Assert.Equal(3, Goods(2004));
		Assert.DoesNotContain("UISecondRecharge", Screen());
		Run("click UIFirstRecharge/m_Close");
		// With both awards claimed the opener shows no recharge window.
		Run("call FunctionUtility.OpenUIRechargeAward");
		Assert.DoesNotContain("Recharge", Screen());
	}

	[Fact]
	public void RechargeAwardsNeedTheirRechargesAndComeOnce()
	{
		// With no recharge nothing can be claimed; with two, award 2 is refused until award 1 is
		// taken, and each pays once, 50000 plus 100000 gold.
		Assert.False(GameBrain.Instance.FirstRechargeGain(1));
		Player.RechargeSuccCount = 2;
		Assert.False(GameBrain.Instance.FirstRechargeGain(2));
		Assert.True(GameBrain.Instance.FirstRechargeGain(1));
		Assert.False(GameBrain.Instance.FirstRechargeGain(1));
		Assert.True(GameBrain.Instance.FirstRechargeGain(2));
		Assert.False(GameBrain.Instance.FirstRechargeGain(2));
		Assert.Equal(150000, Player.Gold);
	}

	[Fact]
	public void RechargeActivitiesPageTheIncompleteOnesAndCloseWhenAllArePaid()
	{
		Run("call FunctionUtility.OpenUIActivity");
		Assert.True(Player.TodayHasPopActivity);
		// Pages run JueXing, BuffGift, EquipGift: the first has only a right arrow, the middle
		// both, and on the last "  \S" means the next line is less indented, so no right arrow
		// follows the left one.
		Assert.Matches("JueXing\\s+mRecharge \\[button\\]\\s+mCloseBtn \\[button\\]\\s+mArrowRight", Screen());
		Run("click mArrowRight");
		Assert.Matches("BuffGift\\s+mRecharge \\[button\\]\\s+mCloseBtn \\[button\\]\\s+mArrowLeft \\[button\\]\\s+mArrowRight", Screen());
		Run("click mArrowRight");
		Assert.Matches("EquipGift\\s+mRecharge \\[button\\]\\s+mCloseBtn \\[button\\]\\s+mArrowLeft \\[button\\]\\s+  \\S", Screen());

		// The unpaid click logs code 118 and leaves the EquipGift flag false.
		Assert.Contains("SDK payFailed 118", Logged("click EquipGift/mRecharge"));
		Assert.False(Player.mRActivityEquipGift);
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("click EquipGift/mRecharge");
		Assert.True(Player.mRActivityEquipGift);
		// After the paid gift the backpack holds 20 of item 2003.
		Assert.Equal(20, Goods(2003));

		// Asking for the paid EquipGift page opens on JueXing, and BuffGift becomes the last page,
		// so paid activities drop out of the paging.
		FunctionUtility.OpenUIActivity(null, (int)RActivityType.EquipGift);
		Assert.Contains("JueXing", Screen());
		FunctionUtility.OpenUIActivity(null, (int)RActivityType.BuffGift);
		string screen = Screen();
		Assert.Matches("BuffGift\\s+mRecharge \\[button\\]\\s+mCloseBtn \\[button\\]\\s+mArrowLeft \\[button\\]\\s+  \\S", screen);
		Assert.DoesNotContain("EquipGift", screen);

		// The flag is still set, so both clicks pay; once every activity is paid the window
		// closes.
		Run("click BuffGift/mRecharge");
		Run("click JueXing/mRecharge");
		Assert.True(Player.mRActivityJueXing);
		Assert.DoesNotContain("UIRechargeActivity", Screen());
	}
}
