/*
 * Checks the bundle offer windows: diamond offers that charge the balance, and money offers that
 * go through billing. It also covers the flags and the switch that change what the windows show or
 * report, a limited-time countdown and the trial battle button. Granted reads a charge table entry
 * and tells whether its reward reached the player, which relies on the fresh, empty player each
 * test starts with.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfferTests : GameTest
{
	/// <summary>
	/// Type 2 compares the whole diamond balance with the reward, so it holds only when nothing
	/// else is in the balance. Type 4 looks for the partner, and any other type looks in the
	/// backpack for the first item parsed from the reward string.
	/// </summary>
	static bool Granted(DataCharging item)
	{
		return item.rewardType == 2 ? Player.Diamond == int.Parse(item.rewardNum)
			: item.rewardType == 4 ? Player.HasTargetPartner(int.Parse(item.rewardNum))
			: Player.mBackPack.mItems.Exists(i => i.EditId == ToolUtility.GetItemsByString(item.rewardNum)[0].EditId);
	}

	/// <summary>
	/// Each row pairs an opener and a buy button with the charge entry it sells; the two-part
	/// windows sell their whole bundle under the single-part ids 122 and 125.
	/// </summary>
	[Theory]
	[InlineData("OpenUIBianNv1", "UINewActBN1/m_BuyBtn", 122)]
	[InlineData("OpenUIZhaoXin1", "UINewActZhaoXin1/m_BuyBtn", 125)]
	[InlineData("OpenUIBuff", "UINewActBuff/m_BuyBtn", 111)]
	[InlineData("OpenUIJSEquip", "UINewActJS/m_BuyBtn", 112)]
	[InlineData("OpenUIChaoZhiStone", "UINewActChaoZhiStone/m_BuyStoneBtn", 119)]
	[InlineData("OpenUIChaoZhiTuzhi", "UINewActChaoZhiTuzhi/m_BuyBtn", 120)]
	[InlineData("OpenUIChaoZhiUp", "UINewActChaoZhiUp/m_BuyBtn", 121)]
	[InlineData("OpenUIBianNv2", "UINewActBN2/m_BuyAllBtn", 122)]
	[InlineData("OpenUIBianNv2", "UINewActBN2/m_BuyHeroBtn", 124)]
	[InlineData("OpenUIBianNv2", "UINewActBN2/m_BuyEquipBtn", 123)]
	[InlineData("OpenUIZhaoXin2", "UINewActZhaoXin2/m_BuyAllBtn", 125)]
	[InlineData("OpenUIZhaoXin2", "UINewActZhaoXin2/m_BuyHeroBtn", 127)]
	[InlineData("OpenUIZhaoXin2", "UINewActZhaoXin2/m_BuyEquipBtn", 126)]
	[InlineData("OpenUIChaoZhi", "UINewActChaoZAll/m_BuyStoneBtn", 119)]
	[InlineData("OpenUIChaoZhi", "UINewActChaoZAll/m_BuyTuzhiBtn", 120)]
	[InlineData("OpenUIChaoZhi", "UINewActChaoZAll/m_BuyUpBtn", 121)]
	public void ADiamondOfferShowsItsPricesAndSellsForDiamonds(string opener, string button, int code)
	{
		DataCharging item = DataCache.getChargeItemById(code);
		// Five over the price, so a sale must leave exactly 5, grant the reward and close the
		// window.
		Player.Diamond = item.diamondPrice + 5;
		Run("call FunctionUtility." + opener);
		string screen = Screen();
		Assert.Contains("text=\"" + item.listCost + "\"", screen);
		Assert.Contains("text=\"" + item.diamondPrice + "\"", screen);
		Assert.Contains("text=\"是否花费 " + item.diamondPrice + " 钻石购买？\"", screen);

		Run("click " + button);
		Assert.Equal(5, Player.Diamond);
		Assert.True(Granted(item));
		Assert.DoesNotContain(button.Split('/')[0], Screen());
	}

	[Theory]
	[InlineData("OpenUIOneYuan", "UINewActOneYuan", 115)]
	[InlineData("OpenUIXianShi", "UINewActXianShi", 113)]
	public void AMoneyOfferShowsItsPricesAndGoesToBilling(string opener, string window, int code)
	{
		DataCharging item = DataCache.getChargeItemById(code);
		Run("call FunctionUtility." + opener);
		string screen = Screen();
		Assert.Contains("m_OldPrice text=\"" + item.listCost + "\"", screen);
		Assert.Contains("m_NewPrice text=\"" + item.costPrice + "\"", screen);
		// The confirm text shows price / 100 in yuan with the entry's Chinese name.
		Assert.Contains("text=\"是否花费" + item.price / 100 + "元购买" + item.NameCN + ",确认购买？\"", screen);

		// Without a successful payment the click grants nothing and disables the button. After 1.1
		// seconds the button works again, and a paid click grants the reward, counts one recharge
		// and closes the window.
		Run("click " + window + "/m_BuyBtn");
		Assert.False(Granted(item));
		Assert.Contains("m_BuyBtn [button, disabled]", Screen());

		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("wait 1.1");
		Run("click " + window + "/m_BuyBtn");
		Assert.True(Granted(item));
		Assert.Equal(1, Player.RechargeSuccCount);
		Assert.DoesNotContain(window, Screen());
	}

	[Fact]
	public void ShortOfDiamondsThePackForTheShortfallIsBilledAndTheButtonLocksForASecond()
	{
		// 300 is 80 short of the 380 price, so the prompt offers the 96-diamond pack for 8. Once
		// that is paid the balance is 396: the pack is bought but the partner is not, and the
		// prompt falls back to the plain diamond price.
		Player.Diamond = 300;
		Run("call FunctionUtility.OpenUIBianNv1");
		Assert.Contains("钻石不足，是否花费 8 元购买 96钻石 ,确认购买？", Screen());

		Run("click UINewActBN1/m_BuyBtn");
		Assert.Equal(300, Player.Diamond);
		Assert.False(Player.mNewActivityBNvBuy2);
		Assert.Contains("m_BuyBtn [button, disabled]", Screen());

		Run("wait 1");
		Assert.Contains("m_BuyBtn [button]", Screen());
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("click UINewActBN1/m_BuyBtn");
		Assert.Equal(396, Player.Diamond);
		Assert.False(Player.HasTargetPartner(Global.BianNId));
		Assert.Contains("是否花费 380 钻石购买？", Screen());
	}

	[Fact]
	public void TheBundleFlagsDecideWhatTheFeaturedWindowsReport()
	{
		// The callback records the string and data the window hands back; the data must come back
		// as the same object.
		string said = null;
		object back = null;
		object data = 2;
		UIWindowManager.Callback callback = d => { said = d.mDiyStr; back = d.mData; };
		// Exactly enough for the three purchases below, which the final balance of 0 confirms.
		Player.Diamond = 280 + 180 + 380;

		FunctionUtility.OpenUIBianNv1(callback, data);
		Run("click UINewActBN1/m_CloseBtn");
		Assert.Equal("NoBuy", said);
		Assert.Same(data, back);

		// Closing BN1 reports NoBuy until both bundle flags are set. Buying the hero part sets
		// Buy2 but not Buy3, and only after the equipment part does closing report BuySuccess.
		Run("call FunctionUtility.OpenUIBianNv2");
		Run("click UINewActBN2/m_BuyHeroBtn");
		Assert.True(Player.mNewActivityBNvBuy2);
		Assert.False(Player.mNewActivityBNvBuy3);
		FunctionUtility.OpenUIBianNv1(callback, data);
		Run("click UINewActBN1/m_CloseBtn");
		Assert.Equal("NoBuy", said);

		Run("call FunctionUtility.OpenUIBianNv2");
		Run("click UINewActBN2/m_BuyEquipBtn");
		FunctionUtility.OpenUIBianNv1(callback, data);
		Run("click UINewActBN1/m_CloseBtn");
		Assert.Equal("BuySuccess", said);

		// ZhaoXin1 reports the action taken: closing gives NoBuy, buying gives BuySuccess.
		FunctionUtility.OpenUIZhaoXin1(callback, data);
		Run("click UINewActZhaoXin1/m_CloseBtn");
		Assert.Equal("NoBuy", said);
		FunctionUtility.OpenUIZhaoXin1(callback, data);
		Run("click UINewActZhaoXin1/m_BuyBtn");
		Assert.Equal("BuySuccess", said);
		Assert.Same(data, back);
		Assert.Equal(0, Player.Diamond);
	}

	[Fact]
	public void WithTheBillingSwitchOffTheTipHidesAndTheConfirmButtonBuys()
	{
		// With the switch off, neither the tip nor the buy button is shown and the confirm button
		// buys directly. The static switch is restored in finally.
		Global.NewJiFeiSwitch = false;
		try
		{
			Player.Diamond = 380;
			Run("call FunctionUtility.OpenUIBianNv1");
			string screen = Screen();
			Assert.DoesNotContain("m_ConfirmTip", screen);
			Assert.DoesNotContain("m_BuyBtn", screen);
			Run("click UINewActBN1/m_ConfirmBtn");
			Assert.True(Player.HasTargetPartner(Global.BianNId));
		}
		finally
		{
			Global.NewJiFeiSwitch = true;
		}
	}

	[Fact]
	public void TheLimitedOfferCountsDownAndTurnsRedInTheLastHour()
	{
		Run("call FunctionUtility.OpenUIXianShi");
		Run("wait 2");
		Text left = Object.FindObjectOfType<UINewActXianShi>().m_TimeLeft;
		// Two seconds in, the timer shows 01:59:57 in green. Setting 3601 seconds and waiting one
		// shows 00:59:59 in red, so the colour turns below an hour.
		Assert.Equal("01:59:57", left.text);
		Assert.Equal(Color.green, left.color);

		Player.XianshiTime = 3601f;
		Run("wait 1");
		Assert.Equal("00:59:59", left.text);
		Assert.Equal(Color.red, left.color);

		// Half a second followed by two more stops at zero rather than going below it.
		Player.XianshiTime = 0.5f;
		Run("wait 2");
		Assert.Equal("00:00:00", left.text);
		Assert.Equal(0f, Player.XianshiTime);
	}

	[Theory]
	[InlineData("OpenUIBianNv1", "UINewActBN1", 1002, ShiWanFromType.BianNv1)]
	[InlineData("OpenUIBianNv2", "UINewActBN2", 1002, ShiWanFromType.BianNv2)]
	[InlineData("OpenUIZhaoXin1", "UINewActZhaoXin1", 1003, ShiWanFromType.ZhaoXin1)]
	[InlineData("OpenUIZhaoXin2", "UINewActZhaoXin2", 1003, ShiWanFromType.ZhaoXin2)]
	public void TheTrialButtonFightsStage30001WithTheFeaturedHero(string opener, string window, int hero, ShiWanFromType from)
	{
		// After four seconds the trial button has loaded scene 30001 with a single level-1 partner
		// of the featured hero. It records the window it came from and queues that hero's model
		// plus monster_5004.
		Run("call FunctionUtility." + opener);
		Run("click " + window + "/m_ShiWanBtn");
		Run("wait 4");
		Client client = GameSystem.Instance.mClient;
		Assert.Equal(from, client.LastShiWanFrom);
		Assert.Equal(30001, ((BattleMode)client.mCurrentGameMode).mSceneId);
		Partner partner = client.mRoleManager.mPartners.Single();
		Assert.Equal(hero, partner.HeroId);
		Assert.Equal(1, partner.mRoleBase.Level);
		Assert.Equal(new[] { hero }, ResLoadForSingleScene.Instance.heroList);
		Assert.Contains("hero_" + hero, ResLoadForSingleScene.Instance.roleModelList);
		Assert.Contains("monster_5004", ResLoadForSingleScene.Instance.roleModelList);
		Assert.NotNull(Object.FindObjectOfType<BattleScene>());
	}
}
