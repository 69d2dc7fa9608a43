/*
 * Checks the online gift: a countdown for each step that is saved in PlayerSelf, a detail window
 * that pays only at zero, and three steps a day. The first timer is a minute, as 00:5x at start,
 * 00:2x after 30 seconds and the claim text after 60 show. Step 1 pays 2000 gold and starts 180
 * seconds for step 2.
 */
using System;
using UnityEngine;
using Xunit;

public class OnlineGiftTests : GameTest
{
	[Fact]
	public void TheCountdownRunsDownToTheClaimText()
	{
		Assert.Contains("timeCountdown text=\"<color=#00ff00ff>00:5", Screen());
		Run("wait 30");
		Assert.Contains("timeCountdown text=\"<color=#00ff00ff>00:2", Screen());
		Run("wait 30");
		Assert.Contains("领取奖励", Screen());
		Assert.Equal(0, Player.mCurOnlineGiftTimer);
		Assert.Contains("\"mCurOnlineGiftTimer\":0", PlayerPrefs.GetString("PlayerSelf"));
	}

	[Fact]
	public void WhileTheTimerRunsTheDetailOnlyCloses()
	{
		Run("call FunctionUtility.OpenUITimeGift");
		Assert.Contains("TxtMoneyNum text=\"x2000\"", Screen());
		Run("click UITimeGiftDetail/BtnOut");
		Assert.DoesNotContain("UITimeGiftDetail", Screen());
		Run("call FunctionUtility.OpenUITimeGift");
		Run("click UITimeGiftDetail/BtnGet");
		Assert.DoesNotContain("UITimeGiftDetail", Screen());
		// Before zero the get button only closes the window: no gold, and the step stays 1.
		Assert.Equal(0, Player.Gold);
		Assert.Equal(1, Player.mNewActivityOnlineGiftStep);
	}

	[Fact]
	public void AtZeroTheGetButtonClaimsAndTheNextStepStarts()
	{
		Run("wait 61");
		Run("call FunctionUtility.OpenUITimeGift");
		Run("click UITimeGiftDetail/BtnGet");
		string screen = Screen();
		Assert.Contains("铜钱 x2000", screen);
		Assert.Contains("timeCountdown text=\"<color=#00FF00FF>03:00", screen);
		Assert.Equal(2000, Player.Gold);
		Assert.Equal(2, Player.mNewActivityOnlineGiftStep);
		Assert.Contains("\"mCurOnlineGiftTimer\":180", PlayerPrefs.GetString("PlayerSelf"));
	}

	[Fact]
	public void TheStepsEndForTheDayAndRestartTheNextDay()
	{
		// Step 2 pays a single item, 10 diamonds. Claiming it sets step 3 and 300 seconds, and
		// claiming step 3 sets step -1 with 60 seconds, so the window gives way to a
		// come-back-tomorrow message.
		Player.mNewActivityOnlineGiftStep = 2;
		Player.mCurOnlineGiftTimer = 0;
		Run("call FunctionUtility.OpenUITimeGift");
		string screen = Screen();
		Assert.Contains("TxtDiamondNum text=\"x10\"", screen);
		Assert.DoesNotContain("TxtMoneyNum", screen);
		Assert.Single(UnityEngine.Object.FindObjectOfType<UITimeGiftDetail>().ItemParent.GetComponentsInChildren<UICailiaoItem>());
		Run("click UITimeGiftDetail/BtnGet");
		Assert.Equal(3, Player.mNewActivityOnlineGiftStep);
		Assert.Equal(300, Player.mCurOnlineGiftTimer);

		Player.mCurOnlineGiftTimer = 0;
		Run("call FunctionUtility.OpenUITimeGift");
		Run("click UITimeGiftDetail/BtnGet");
		Assert.Equal(-1, Player.mNewActivityOnlineGiftStep);
		Assert.Equal(60, Player.mCurOnlineGiftTimer);
		Assert.Contains("明天再领", Screen());
		Run("call FunctionUtility.OpenUITimeGift");
		Assert.Contains("明日再来领取奖励！", Screen());
		Assert.DoesNotContain("UITimeGiftDetail", Screen());

		// Saving with yesterday as the last load day and loading again restarts at step 1 with the
		// 60-second timer.
		Player.mLastLoadDay = DateTime.Today.AddDays(-1);
		Player.Save();
		Run("call PlayerSelf.Instance.Load");
		Assert.Equal(1, Player.mNewActivityOnlineGiftStep);
		Assert.Equal(60, Player.mCurOnlineGiftTimer);
	}
}
