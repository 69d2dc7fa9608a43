/*
 * Static events that link game logic to screens: screens subscribe, and each Notify method raises
 * its event only when it has subscribers. GameBrain raises most of them after changing PlayerSelf,
 * e.g. ResUpdateNotify after currency changes and VipBuyResultNotify(true) after a VIP purchase.
 */
using System;

/// <summary>
/// 全局事件，界面订阅，逻辑调用对应的 Notify 抛出
/// </summary>
public static class DelegateEventHandle
{
    public static event Action OnNewActGainNormal;
    public static event Action OnResUpdate;
    public static event Action OnRechargeSuccUpdate;
    public static event Action<bool> OnVipGiftDailyGain;
    public static event Action<bool> OnVipBuyResult;
    public static event Action<bool> OnReviveResult;
    public static event Action<RActivityType, bool> OnRechargeActivityResult;

    public static void NewActGainNormalNotify()
    {
        // The null check covers an event with no subscribers, which would throw if invoked.
        if (OnNewActGainNormal != null)
            OnNewActGainNormal();
    }

    public static void ResUpdateNotify()
    {
        if (OnResUpdate != null)
            OnResUpdate();
    }

    public static void RechargeSuccUpdateNotify()
    {
        if (OnRechargeSuccUpdate != null)
            OnRechargeSuccUpdate();
    }

    public static void VipGiftDailyGainNotify(bool isSucc)
    {
        if (OnVipGiftDailyGain != null)
            OnVipGiftDailyGain(isSucc);
    }

    public static void VipBuyResultNotify(bool isSucc)
    {
        if (OnVipBuyResult != null)
            OnVipBuyResult(isSucc);
    }

    public static void ReviveResultNotify(bool isSucc)
    {
        if (OnReviveResult != null)
            OnReviveResult(isSucc);
    }

    public static void RechargeActivityResultNotify(RActivityType type, bool isSucc)
    {
        if (OnRechargeActivityResult != null)
            OnRechargeActivityResult(type, isSucc);
    }
}
