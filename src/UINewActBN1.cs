/*
 * Offers one bundle purchase priced from the BianNvAll charge item, plus a trial button that
 * switches to the fight scene. OnShow fills the old and new prices. With Global.NewJiFeiSwitch on
 * it shows the buy button and a price tip; with it off it shows the confirm button, which runs the
 * same purchase. The window re-renders on resource updates and hides on the gain event.
 * DealCallback reports whether two purchase flags are both set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UINewActBN1 : UIWindow {
    public Button m_CloseBtn;
    public Button m_BuyBtn;
    public Button m_ShiWanBtn;

    public Button m_ConfirmBtn;

    public Text m_OldPrice;
    public Text m_NewPrice;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake() {
        windowId = WindowID.WindowID_BianNv1;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
        EventTriggerListener.Get(m_ShiWanBtn.gameObject).onClick = OnShiWanClick;
        // Both buttons share OnBuyClick; OnShow decides which one is visible.
        EventTriggerListener.Get(m_ConfirmBtn.gameObject).onClick = OnBuyClick;
    }

    void OnEnable() {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
        DelegateEventHandle.OnResUpdate += OnResUpdate;
    }

    void OnDisable() {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
    }

    void OnResUpdate() {
        OnShow();
    }

    void OnUpdate() {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow() {
        DataCharging data = DataCache.getChargeItemById((int)PayCode.BianNvAll);

        m_OldPrice.text = data.listCost;
        m_NewPrice.text = data.diamondPrice.ToString();

        // Exactly one of the two purchase buttons is active for either value of the switch.
        m_BuyBtn.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_ConfirmBtn.gameObject.SetActive(!Global.NewJiFeiSwitch);

        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);
        if (Global.NewJiFeiSwitch) {
             m_ConfirmTip.text = ToolUtility.GetJiFeiTip(data.diamondPrice);
        }
    }

    private void OnCloseClick(GameObject go) {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    private void OnBuyClick(GameObject go) {
        // Only m_BuyBtn is disabled for one second, even when the click came from m_ConfirmBtn.
        m_BuyBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyBtn, 1.0f));

        GameBrain.Instance.NewActBianNv1Buy();
    }

    private void OnShiWanClick(GameObject go) {
        // Records BianNv1 as the trial source before setting the partner and changing scene.
        GameSystem.Instance.mClient.LastShiWanFrom = ShiWanFromType.BianNv1;
        PlayerSelf.Instance.SetPartnerForShiWan(Global.BianNId);
        ToolUtility.ChangeScene(30001, Global.FightScene, "Loading");
    }

    private IEnumerator ReActiveBtn(Button btn, float time) {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }

    /// <summary>
    /// mDiyStr is "BuySuccess" only when mNewActivityBNvBuy2 and mNewActivityBNvBuy3 are both true;
    /// for example true and false gives "NoBuy". Nothing is sent when mCallback is null.
    /// </summary>
    public override void DealCallback() {
        UIWindowManager.CallbackData data;
        if (mCallback != null) {
            data = new UIWindowManager.CallbackData() { 
                mWinId = WinId, 
                mData = this.data, 
                mDiyStr = PlayerSelf.Instance.mNewActivityBNvBuy2 && PlayerSelf.Instance.mNewActivityBNvBuy3 ? "BuySuccess" : "NoBuy"
            };
            mCallback(data);
        }
    }
}
