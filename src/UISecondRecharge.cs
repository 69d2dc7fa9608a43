/*
 * Shows the second-recharge window. A recharge button buys PayCode.Diamond160, and a gain button
 * claims reward 2 through GameBrain. OnShow decides which buttons appear from PlayerSelf's
 * recharge and reward counts. It runs again on each OnRechargeSuccUpdate while the window is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISecondRecharge : UIWindow
{
    public Button m_RechargeBtn;
    public Button m_GainBtn;
    public Button m_Close;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_SecondRecharge;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_RechargeBtn.gameObject).onClick = OnRechargeBtnClick;
        EventTriggerListener.Get(m_GainBtn.gameObject).onClick = OnGainBtnClick;
        EventTriggerListener.Get(m_Close.gameObject).onClick = OnCloseClick;
    }
    void OnEnable()
    {
        // Refreshes the button states as soon as a recharge succeeds.
        DelegateEventHandle.OnRechargeSuccUpdate += this.OnShow;
    }
    void OnDisable()
    {
        DelegateEventHandle.OnRechargeSuccUpdate -= this.OnShow;
    }

    public override void OnShow()
    {
        // The recharge button stays visible only while RechargeSuccCount is at most 1.
        if(PlayerSelf.Instance.RechargeSuccCount>1)
        {
            m_RechargeBtn.gameObject.SetActive(false);
        }
        else
        {
             m_RechargeBtn.gameObject.SetActive(true);
        }

        // For example, RechargeSuccCount 2 with FirstRechargeRewardGainCount 1 hides the recharge
        // button and shows the gain button.
        if(PlayerSelf.Instance.FirstRechargeRewardGainCount <= 1 && PlayerSelf.Instance.RechargeSuccCount >1)
        {
            m_GainBtn.gameObject.SetActive(true);
        }
        else
        {
            m_GainBtn.gameObject.SetActive(false);
        }
    }
    private void OnRechargeBtnClick(GameObject go)
    {
        GameBrain.Instance.BuyCoinById(PayCode.Diamond160);
    }

    private void OnGainBtnClick(GameObject go)
    {
        // The window closes whether FirstRechargeGain returns true or false.
        if (GameBrain.Instance.FirstRechargeGain(2))
        {
            UIWindowManager.Instance.HideUIWindow(WinId);
        }
        else
        {

            UIWindowManager.Instance.HideUIWindow(WinId);
        }
    }

    private void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }
}
