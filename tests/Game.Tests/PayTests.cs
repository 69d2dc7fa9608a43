/*
 * Checks paying for packs, the SDK's answers and the TalkingData analytics, mostly by reading what
 * is written to standard error while a call runs. PaySucceedsForTest decides whether billing
 * answers paid or failed, and the base class clears it after each test. The recharge count, static
 * events and switches are shared game state, so handlers and switches are put back in finally
 * blocks.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PayTests : GameTest
{
	[Fact]
	public void PayCodeChoiceBoundaries()
	{
		PayController pay = PayController.Instance;
		// The host's call command prints the enum name. Gold up to 20000, negatives included, gets
		// Gold2w; 20001 moves to Gold4w, and 400000 and above get Gold40w. For diamonds, 0 gets
		// 20, 21 gets 45, and 161 or more get 450.
		Assert.Equal("Gold9w", Run("call PayController.Instance.getPayCodeGold 60000").Trim());
		Assert.Equal("Diamond160", Run("call PayController.Instance.getPayCodeDiamond 100").Trim());
		Assert.Equal(PayCode.Gold2w, pay.getPayCodeGold(-5));
		Assert.Equal(PayCode.Gold2w, pay.getPayCodeGold(20000));
		Assert.Equal(PayCode.Gold4w, pay.getPayCodeGold(20001));
		Assert.Equal(PayCode.Gold15w, pay.getPayCodeGold(180000));
		Assert.Equal(PayCode.Gold40w, pay.getPayCodeGold(400000));
		Assert.Equal(PayCode.Gold40w, pay.getPayCodeGold(400001));
		Assert.Equal(PayCode.Diamond20, pay.getPayCodeDiamond(0));
		Assert.Equal(PayCode.Diamond45, pay.getPayCodeDiamond(21));
		Assert.Equal(PayCode.Diamond96, pay.getPayCodeDiamond(96));
		Assert.Equal(PayCode.Diamond450, pay.getPayCodeDiamond(161));
		Assert.Equal(PayCode.Diamond450, pay.getPayCodeDiamond(1000));
	}

	[Fact]
	public void TheHostRefusesThePayAnswersAndTheGrantsBillingSells()
	{
		// Calling paySuccess directly through the host throws ArgumentException, and nothing is
		// granted or counted.
		Assert.Throws<ArgumentException>(() => Run("call ObvaVikSDK.Instance.paySuccess 109"));
		Assert.Equal(0, Player.Diamond);
		Assert.Equal(0, Player.RechargeSuccCount);
	}

	[Fact]
	public void APaidPurchaseGrantsThePackAndCountsTheRecharge()
	{
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		int raised = 0;
		Action onRecharge = () => raised++;
		DelegateEventHandle.OnRechargeSuccUpdate += onRecharge;
		string log;
		try
		{
			// 60000 gold picks Gold9w, which pays 90000. The order id is cut from the charge
			// request line, between its prefix and the pack name and price, and must reappear in
			// the success event and charge success lines.
			log = Logged(() => Run("call GameBrain.Instance.BuyCoin 60000 Gold 8 false"));
		}
		finally
		{
			DelegateEventHandle.OnRechargeSuccUpdate -= onRecharge;
		}
		string order = log.Split("TalkingData OnChargeRequest ")[1].Split(" 9万铜钱 8 CNY 90000 ShotMessage")[0];
		Assert.StartsWith("Gold9w__", order);
		Assert.Contains("SDK paySuccess 103", log);
		Assert.Contains("TalkingData OnEvent 购买成功_9万铜钱 orderID=" + order + ",103=103", log);
		Assert.Contains("TalkingData OnChargeSuccess " + order, log);
		Assert.Equal(90000, Player.Gold);
		Assert.Equal(1, Player.RechargeSuccCount);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void EachRewardTypeGrantsItsPack()
	{
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		int updates = 0;
		Action onRes = () => updates++;
		DelegateEventHandle.OnResUpdate += onRes;
		try
		{
			// One code for each reward type (gold, diamonds, items, partner), each raising one
			// resource update and counting one recharge.
			foreach (string code in new[] { "Gold2w", "Diamond20", "BUFFGift", "BianNvHero" })
				Run("call GameBrain.Instance.BuyCoinById " + code);
		}
		finally
		{
			DelegateEventHandle.OnResUpdate -= onRes;
		}
		Assert.Equal(20000, Player.Gold);
		Assert.Equal(20, Player.Diamond);
		Assert.Equal(10, Player.mBackPack.mItems.Single(i => i.EditId == 2001).Number);
		Assert.Equal(3, Player.mBackPack.mItems.Single(i => i.EditId == 2002).Number);
		Assert.True(Player.HasTargetPartner(Global.BianNId));
		Assert.Equal(4, updates);
		Assert.Equal(4, Player.RechargeSuccCount);
	}

	[Fact]
	public void TheBillingIdCarriesTheOperatorAnd360OffsetsAndAPaidAnswerUndoesThem()
	{
		// Eight runs over operator, 360 channel and result. Diamond160 bills as 109, plus 100 for
		// UNI and 1000 for 360, so UNI through 360 sends 1209; the log names channel 360 or
		// ShotMessage.
		foreach (MOBILE op in new[] { MOBILE.CM, MOBILE.UNI })
			foreach (bool is360 in new[] { false, true })
				foreach (bool paid in new[] { false, true })
				{
					ObvaVikSDK.Instance.mobileOp = op;
					UnityPlayerNativeActivity.PaySucceedsForTest = paid;
					PayCode got = 0;
					bool? ok = null;
					string log = Logged(() => PayController.Instance.payRMB(PayCode.Diamond160, (c, s) => { got = c; ok = s; }, is360));
					int sent = 109 + (op == MOBILE.CM ? 0 : 100) + (is360 ? 1000 : 0);
					Assert.Contains((paid ? "SDK paySuccess " : "SDK payFailed ") + sent, log);
					Assert.Contains(is360 ? "CNY 0 360" : "CNY 0 ShotMessage", log);
					// The callback gets the pack code only when paid, and its flag matches the
					// result in every run.
					if (paid)
						Assert.Equal(PayCode.Diamond160, got);
					Assert.Equal(paid, ok);
				}
		// A callback run grants nothing itself, so diamonds stay 0, while the four paid runs each
		// count a recharge.
		Assert.Equal(0, Player.Diamond);
		Assert.Equal(4, Player.RechargeSuccCount);

		// Without a callback the pack is granted, but no recharge is counted.
		PayController.Instance.payRMB(PayCode.Gold2w, null);
		Assert.Equal(20000, Player.Gold);
		Assert.Equal(4, Player.RechargeSuccCount);
	}

	[Fact]
	public void TheSdkAnswersAtStartAndEscapeEndsTheGame()
	{
		// After start-up the operator is CM, every feature switch is on, the pay tip is clear and
		// there is no sure text; Escape quits.
		ObvaVikSDK sdk = ObvaVikSDK.Instance;
		Assert.Equal(MOBILE.CM, sdk.mobileOp);
		Assert.True(Global.isTELShow && Global.NewPopDlgSwitch && Global.isTopEquipGiftShow);
		Assert.True(Global.isJuexingGiftShow && Global.isDiamondGiftShow && Global.isLogin);
		Assert.True(sdk.isPayTipClear);
		Assert.False(sdk.isSureText);
		Run("key Escape");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void SdkAnswersSetTheSwitchesAndChainTheNextQuestion()
	{
		GameObject sdk = GameObject.Find("ObvaVikSDK");
		// "ct" leaves the operator at CM; tip type 1 swaps the clear tip for sure text.
		sdk.SendMessage("getMobileOperator_cb", "ct");
		Assert.Equal(MOBILE.CM, ObvaVikSDK.Instance.mobileOp);
		sdk.SendMessage("getTelShow_cb", "false");
		Assert.False(Global.isTELShow);
		sdk.SendMessage("getTipType_cb", "1");
		Assert.False(ObvaVikSDK.Instance.isPayTipClear);
		Assert.True(ObvaVikSDK.Instance.isSureText);

		// Each show answer also resets the next group. Equip false turns the top equip gift off
		// but isJuexingGiftShow and isDiamondGiftShow back on; buff false turns NewPopDlgSwitch
		// off and the top equip gift back on.
		Global.isJuexingGiftShow = Global.isDiamondGiftShow = false;
		sdk.SendMessage("getEquipShow_cb", "false");
		Assert.False(Global.isTopEquipGiftShow);
		Assert.True(Global.isJuexingGiftShow && Global.isDiamondGiftShow);
		sdk.SendMessage("getBuffShow_cb", "false");
		Assert.False(Global.NewPopDlgSwitch);
		Assert.True(Global.isTopEquipGiftShow);

		bool? login = null;
		// login answers true at once; a later login_cb of false clears isLogin.
		ObvaVikSDK.Instance.login(r => login = r);
		Assert.True(login);
		sdk.SendMessage("login_cb", "false");
		Assert.False(Global.isLogin);
	}

	[Fact]
	public void AnalyticsReportTheGamesEvents()
	{
		// Heroes at levels 7 and 4; the success event reports level 7.
		BattleStatistic battle = new BattleStatistic { Stars = 3, DeadCount = 1, BattleTime = 50 };
		battle.mHeros.Add(new HeroBattleEnterData { m_Lv = 7 });
		battle.mHeros.Add(new HeroBattleEnterData { m_Lv = 4 });
		string log = Logged(() =>
		{
			Run("call ObvaVikSDK.Instance.getTDChannelID");
			Run("call TDController.Instance.sendCustomEvent 开始");
			Run("call TDController.Instance.guideStatistic 3 7");
			Run("call TDController.Instance.missionBegin 10101");
			TDController.Instance.missionSuccess("10101", battle);
			Run("call TDController.Instance.missionFail 10102 放弃");
			Run("call TDController.Instance.useItem 2001 2");
			Run("call TDController.Instance.purchaseItem 2001 2 30");
			Run("call TDController.Instance.onRewardVirtualCurrency 50 登录");
			Run("key Escape");
		});
		Assert.Contains("TalkingData OnStart YOUR_TALKINGDATA_APP_ID com.Single.Fight#888000", log);
		// The account is the device id followed directly by the channel id.
		Assert.Contains("TalkingData SetAccount " + TalkingDataGA.GetDeviceId() + "com.Single.Fight#888000", log);
		Assert.Contains("TalkingData OnEvent 开始 empty=0", log);
		// Guide step 7 is written padded to three digits, as 007.
		Assert.Contains("TalkingData OnEvent 引导_3 guideID=007", log);
		Assert.Contains("TalkingData OnBegin 10101", log);
		Assert.Contains("TalkingData OnCompleted 10101", log);
		Assert.Contains("TalkingData OnEvent 关卡成功_10101 星级=3,死亡=1,时间=50,等级=7", log);
		Assert.Contains("TalkingData OnFailed 10102 放弃", log);
		// Escape ends the session, so OnEnd is the last line logged.
		Assert.EndsWith("TalkingData OnEnd\n", log);
		Assert.Contains("TalkingData OnUse 2001 2", log);
		Assert.Contains("TalkingData OnPurchase 2001 2 30", log);
		Assert.Contains("TalkingData OnReward 50 登录", log);
	}

	[Fact]
	public void AVirtualCurrencyRewardIsRetriedEveryFiveSecondsUntilInit()
	{
		// While disabled, the controller reports nothing across 11 seconds. Once enabled it starts
		// TalkingData and, within five seconds, sends the held reward exactly once.
		TDController td = new GameObject("TD").AddComponent<TDController>();
		td.enabled = false;
		string log = Logged(() =>
		{
			td.onRewardVirtualCurrency(50, "登录");
			td.updateLevel(3);
			Run("wait 11");
		});
		Assert.DoesNotContain("OnReward", log);
		Assert.DoesNotContain("SetLevel", log);
		log = Logged(() =>
		{
			td.enabled = true;
			Run("wait 5");
		});
		Assert.Contains("TalkingData OnStart", log);
		Assert.Single(log.Split('\n'), l => l.StartsWith("TalkingData OnReward 50 登录"));
	}

	[Fact]
	public void NothingIsReportedWhileTheSwitchIsOff()
	{
		// With the switch off, the failing Diamond20 payment (id 106 on CM) still reaches the SDK,
		// but no TalkingData line appears.
		Global.TDSwitch = false;
		string log;
		try
		{
			log = Logged(() =>
			{
				Run("call GameBrain.Instance.BuyCoinById Diamond20");
				Run("call ObvaVikSDK.Instance.getTDChannelID");
				Run("call TDController.Instance.sendCustomEvent 开始");
				Run("call TDController.Instance.guideStatistic 3 7");
				Run("call TDController.Instance.missionBegin 10101");
				TDController.Instance.missionSuccess("10101", new BattleStatistic());
				Run("call TDController.Instance.missionFail 10101 放弃");
				Run("call TDController.Instance.useItem 2001 2");
				Run("call TDController.Instance.purchaseItem 2001 2 30");
				Run("call TDController.Instance.onRewardVirtualCurrency 50 登录");
				Run("wait 6");
			});
		}
		finally
		{
			Global.TDSwitch = true;
		}
		Assert.Contains("SDK payFailed 106", log);
		Assert.DoesNotContain("TalkingData", log);
	}
}
