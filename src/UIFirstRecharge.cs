/*
 * Shows a window whose buttons follow the player's recharge counters. The recharge button appears
 * only before any successful recharge, and the gain button appears only after one while the
 * first-recharge reward is still unclaimed. OnShow works this out when the window is displayed,
 * and again on each recharge-success event while the window is enabled. A click starts a purchase,
 * claims the reward, or hides the window through the window manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFirstRecharge : UIWindow {
    public Button m_RechargeBtn;
    public Button m_GainBtn;
    public Button m_Close;

    public override void InitWindowOnAwake() {
        windowId = WindowID.WindowID_FirstRecharge;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_RechargeBtn.gameObject).onClick = OnRechargeBtnClick;
        EventTriggerListener.Get(m_GainBtn.gameObject).onClick = OnGainBtnClick;
        EventTriggerListener.Get(m_Close.gameObject).onClick = OnCloseClick;
    }

    void OnEnable() {
        // The handler is attached only while enabled, so a successful recharge refreshes the
        // buttons live; OnDisable detaches it again.
        DelegateEventHandle.OnRechargeSuccUpdate += OnShow;
    }

    void OnDisable() {
        DelegateEventHandle.OnRechargeSuccUpdate -= OnShow;
    }

    public override void OnShow() {
        if(PlayerSelf.Instance.RechargeSuccCount > 0) {
            m_RechargeBtn.gameObject.SetActive(false);
        }
        else {
            m_RechargeBtn.gameObject.SetActive(true);
        }

        // Example: with RechargeSuccCount 1 and FirstRechargeRewardGainCount 0 the gain button
        // shows; once the gain count reaches 1 it hides again.
        if (PlayerSelf.Instance.FirstRechargeRewardGainCount <= 0 && PlayerSelf.Instance.RechargeSuccCount > 0) {
            m_GainBtn.gameObject.SetActive(true);
        }
        else {
            m_GainBtn.gameObject.SetActive(false);
        }

    }

    private void OnRechargeBtnClick(GameObject go) {
        GameBrain.Instance.BuyCoinById(PayCode.Diamond160);
    }

    private void OnGainBtnClick(GameObject go) {
        // The result of FirstRechargeGain(1) picks the path: on success the award view opens,
        // otherwise this window just closes.
        if (GameBrain.Instance.FirstRechargeGain(1)) {
            FunctionUtility.OpenUIRechargeAward();
        }
        else {
            UIWindowManager.Instance.HideUIWindow(WinId);
        }
    }

    private void OnCloseClick(GameObject go) {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }
}
