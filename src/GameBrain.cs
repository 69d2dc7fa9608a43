/*
 * Applies purchases and rewards to PlayerSelf behind a lazily created singleton. Real-money buys
 * go through PayController.payRMB with a callback, and on success the callback has
 * getRewardWithPaycode grant the code's reward. Diamond-priced codes go through BuyWithDiamond,
 * which either spends diamonds and grants at once or starts a real-money purchase for the
 * shortfall; the caller's follow-up flags run only in the first case. Free gifts go through
 * GainReward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏的购买和奖励规则：钻石购买、人民币计费、各类礼包的发放
/// </summary>
public class GameBrain
{
    private static GameBrain _instance;
    public static GameBrain Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameBrain();
            return _instance;
        }
    }

    /// <summary>
    /// 奖励进存档、存盘、通知资源刷新，并弹出获得框
    /// </summary>
    private void GainReward(int gold, int diamond, string goods)
    {
        PlayerSelf self = PlayerSelf.Instance;
        // Parsed first, so if parsing throws nothing has been credited yet.
        List<Item> items = ToolUtility.GetItemsByString(goods);
        self.Gold += gold;
        self.Diamond += diamond;
        // Each item goes through BackPack.AddItem, so an item already owned only has its count
        // raised.
        items.ForEach(self.mBackPack.AddItem);
        self.Save();
        DelegateEventHandle.ResUpdateNotify();
        FunctionUtility.ShowGainDlg(items, gold, diamond);
    }

    private void OnPaid(PayCode code, bool isSucc)
    {
        // A failed payment grants nothing and raises no event.
        if (isSucc)
            PayController.Instance.getRewardWithPaycode(code);
    }

    /// <summary>
    /// 钻石计费点：钻石够就扣钻石发奖励并返回 true；不够就购买补足差额的钻石包
    /// </summary>
    private bool BuyWithDiamond(PayCode code)
    {
        PlayerSelf self = PlayerSelf.Instance;
        // E.g. a price of 300 with 120 diamonds owned: nothing is spent and a diamond pack for the
        // missing 180 is bought, and that payment does not grant the original code's reward.
        int price = DataCache.getChargeItemById((int)code).diamondPrice;
        if (self.Diamond < price)
        {
            PayController.Instance.payRMB(PayController.Instance.getPayCodeDiamond(price - self.Diamond), OnPaid);
            return false;
        }
        // Only deducts diamonds; getRewardWithPaycode grants the reward, and saving is left to the
        // caller.
        self.Diamond -= price;
        PayController.Instance.getRewardWithPaycode(code);
        return true;
    }

    private void NewActGained()
    {
        PlayerSelf.Instance.Save();
        DelegateEventHandle.NewActGainNormalNotify();
    }

    /// <summary>
    /// Like OnPaid, but also raises OnNewActGainNormal so new-activity screens refresh; it does not
    /// call Save itself.
    /// </summary>
    private void OnNewActPaid(PayCode code, bool isSucc)
    {
        if (isSucc)
        {
            PayController.Instance.getRewardWithPaycode(code);
            DelegateEventHandle.NewActGainNormalNotify();
        }
    }

    public void BuyCoin(int coinValue, CoinType coinType, int rmb, bool special)
    {
        // The pay code is chosen from the coin amount and type.
        PayCode code = coinType == CoinType.Gold ? PayController.Instance.getPayCodeGold(coinValue) : PayController.Instance.getPayCodeDiamond(coinValue);
        PayController.Instance.payRMB(code, OnPaid, special);
    }

    public void BuyCoinById(PayCode code)
    {
        PayController.Instance.payRMB(code, OnPaid);
    }

    public void RechargeSuccNotify()
    {
        // Counts successful recharges; FirstRechargeGain checks its n against this count.
        PlayerSelf.Instance.RechargeSuccCount++;
        PlayerSelf.Instance.Save();
        DelegateEventHandle.RechargeSuccUpdateNotify();
    }

    public void AddDiamonds(int num)
    {
        // A negative num spends; BuyLottory and Revive pass minus the price after checking the
        // balance, as any value is applied here.
        PlayerSelf.Instance.Diamond += num;
        PlayerSelf.Instance.Save();
        DelegateEventHandle.ResUpdateNotify();
    }

    /// <summary>
    /// 领第 n 次充值的奖励：需已充值 n 次且前 n-1 档已领
    /// </summary>
    public bool FirstRechargeGain(int n)
    {
        PlayerSelf self = PlayerSelf.Instance;
        // Rewards are claimed strictly in order: e.g. with 3 recharges and 1 reward claimed, n=2
        // succeeds and sets the claim count to 2, while n=3 is refused until 2 is claimed.
        if (self.RechargeSuccCount < n || self.FirstRechargeRewardGainCount != n - 1)
            return false;
        // The claim count is set before the reward is granted, and GainReward then saves both.
        self.FirstRechargeRewardGainCount = n;
        DataRechargeAward award = DataCache.GetRechargeAwardById(n);
        GainReward(award.gainGold, award.gainDiamond, award.gainGoods);
        return true;
    }

    /// <summary>
    /// 1 单抽，2 五连抽，钻石不足返回 false
    /// </summary>
    public bool BuyLottory(int type)
    {
        // Any type other than 1 is charged the five-draw price.
        int price = type == 1 ? Global.LottoryOnePrice : Global.LottoryFivePrice;
        if (PlayerSelf.Instance.Diamond < price)
            return false;
        // Also saves and raises OnResUpdate.
        AddDiamonds(-price);
        return true;
    }

    public void GetRouletteReward(DataRoulette data)
    {
        PlayerSelf self = PlayerSelf.Instance;
        // Gold and diamonds add num, and props add num of the item id in rouletteId. A partner or
        // a piece of equipment is granted by the id in rouletteId, and equipment always goes to
        // the partner Global.BianNId. Any other type grants nothing but still saves.
        switch ((DataRouletteType)data.rouletteType)
        {
            case DataRouletteType.Gold:
                self.Gold += data.num;
                break;
            case DataRouletteType.Diamond:
                self.Diamond += data.num;
                break;
            case DataRouletteType.Props:
                self.mBackPack.AddItem(new Item(int.Parse(data.rouletteId), data.num));
                break;
            case DataRouletteType.Partner:
                self.AddPartner(int.Parse(data.rouletteId));
                break;
            case DataRouletteType.Equip:
                self.GetPartnerInfo(Global.BianNId).mEquips.Add(int.Parse(data.rouletteId));
                break;
        }
        self.Save();
        DelegateEventHandle.ResUpdateNotify();
    }

    #region 新活动
    public void NewActBianNv1Buy()
    {
        // The all-in-one pack also sets both single-part flags, so the separate hero and equipment
        // offers count as bought.
        if (BuyWithDiamond(PayCode.BianNvAll))
        {
            PlayerSelf.Instance.mNewActivityBNvBuy2 = true;
            PlayerSelf.Instance.mNewActivityBNvBuy3 = true;
            NewActGained();
        }
    }

    public void NewActBianNv2Buy()
    {
        if (BuyWithDiamond(PayCode.BianNvHero))
        {
            PlayerSelf.Instance.mNewActivityBNvBuy2 = true;
            NewActGained();
        }
    }

    public void NewActBianNv3Buy()
    {
        if (BuyWithDiamond(PayCode.BianNvEquip))
        {
            PlayerSelf.Instance.mNewActivityBNvBuy3 = true;
            NewActGained();
        }
    }

    public void NewActZhaoXin1Buy()
    {
        if (BuyWithDiamond(PayCode.ZhaoXinAll))
        {
            PlayerSelf.Instance.mNewActivityZhaoXBuy2 = true;
            PlayerSelf.Instance.mNewActivityZhaoXBuy3 = true;
            NewActGained();
        }
    }

    public void NewActZhaoXin2Buy()
    {
        if (BuyWithDiamond(PayCode.ZhaoXinHero))
        {
            PlayerSelf.Instance.mNewActivityZhaoXBuy2 = true;
            NewActGained();
        }
    }

    public void NewActZhaoXin3Buy()
    {
        if (BuyWithDiamond(PayCode.ZhaoXinEquip))
        {
            PlayerSelf.Instance.mNewActivityZhaoXBuy3 = true;
            NewActGained();
        }
    }

    public void NewActChaoZhiStone()
    {
        if (BuyWithDiamond(PayCode.ChaoZhiStone))
            NewActGained();
    }

    public void NewActChaoZhiTuZhi()
    {
        if (BuyWithDiamond(PayCode.ChaoZhiTuzhi))
            NewActGained();
    }

    public void NewActChaoZhiUp()
    {
        if (BuyWithDiamond(PayCode.ChaoZhiUp))
            NewActGained();
    }

    public void NewActBuffBuy()
    {
        if (BuyWithDiamond(PayCode.BUFFGift))
            NewActGained();
    }

    public void NewActJSEquipBuy()
    {
        if (BuyWithDiamond(PayCode.JSEquip))
            NewActGained();
    }

    public void NewActOneYuanBuy(EPartType part)
    {
        // Real money only, with no diamond path; OnNewActPaid grants the reward and refreshes on
        // success.
        PayController.Instance.payRMB(PayCode.OneYuan, OnNewActPaid);
    }

    public void NewActXianShiBuy()
    {
        PayController.Instance.payRMB(PayCode.XianShi, OnNewActPaid);
    }
    #endregion

    public void BuyVip()
    {
        // VIP is set only when diamonds covered the price; a shortfall purchase does not set it.
        if (BuyWithDiamond(PayCode.Vip))
        {
            PlayerSelf.Instance.Vip.IsVip = true;
            PlayerSelf.Instance.Save();
            DelegateEventHandle.VipBuyResultNotify(true);
        }
    }

    /// <summary>
    /// VIP 每天可领一次 DataVip 的奖励
    /// </summary>
    public void GainVipGiftDaily()
    {
        Vip vip = PlayerSelf.Instance.Vip;
        if (vip.IsVip && !vip.GainToday)
        {
            // Records today as the gain date before granting.
            vip.mGainDate = DateTime.Today;
            DataVip data = DataCache.GetVipAwardData()[1];
            GainReward(data.gainGold, data.gainDiamond, data.gainGoods);
            DelegateEventHandle.VipGiftDailyGainNotify(true);
        }
    }

    /// <summary>
    /// 充值活动按类型对应计费点 116~118，成功后标记完成并发奖励
    /// </summary>
    public void RechargeActivity(RActivityType type, int rmb)
    {
        // The code is RActivityJueXing offset by the enum value of type, so the RActivityType
        // order must match the PayCode order.
        PayController.Instance.payRMB(PayCode.RActivityJueXing + (int)type, (code, isSucc) =>
        {
            if (isSucc)
            {
                PlayerSelf self = PlayerSelf.Instance;
                switch (type)
                {
                    case RActivityType.JueXing:
                        self.mRActivityJueXing = true;
                        break;
                    case RActivityType.BuffGift:
                        self.mRActivityBuffGift = true;
                        break;
                    case RActivityType.EquipGift:
                        self.mRActivityEquipGift = true;
                        break;
                }
                PayController.Instance.getRewardWithPaycode(code);
            }
            // Raised after both success and failure, so the screen always gets an answer.
            DelegateEventHandle.RechargeActivityResultNotify(type, isSucc);
        });
    }

    public void GetTimeGift(DatatimeGift gift)
    {
        GainReward(gift.gainGold, gift.gainDiamond, gift.gainGoods);
    }

    public void ECodeExchange(string code)
    {
        // Assumes the code was checked beforehand; the id is added to userECode before the reward,
        // and GainReward saves both.
        int id = DataCache.GetIdByECode(code);
        DataGiftCode data = DataCache.GetECodeDataById(id);
        PlayerSelf.Instance.userECode.Add(id);
        GainReward(data.gainGold, data.gainDiamond, data.gainGoods);
    }

    /// <summary>
    /// 花钻石复活战斗中的全部英雄，并恢复时间流速
    /// </summary>
    public void Revive()
    {
        // With too few diamonds nothing is spent and the screen gets OnReviveResult(false).
        if (PlayerSelf.Instance.Diamond < Global.ReviveGoodsNeed)
        {
            DelegateEventHandle.ReviveResultNotify(false);
            return;
        }
        AddDiamonds(-Global.ReviveGoodsNeed);
        ToolUtility.GetBattleMode().Revive();
        // Resets Time.timeScale to Global.TimeScale after the heroes are back at full HP.
        Time.timeScale = Global.TimeScale;
        DelegateEventHandle.ReviveResultNotify(true);
    }
}
