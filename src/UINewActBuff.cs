/*
 * Offers one buff purchase priced from the BUFFGift charge item and closes when the gain event
 * fires. OnShow sets icon and tip visibility from Global.NewJiFeiSwitch, then fills the old and
 * new values. If the charge item is missing, it logs an error and leaves the price texts as they
 * were. Buying disables the button for one second and calls GameBrain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UINewActBuff : UIWindow {
    public Button m_CloseBtn;
    public Button m_BuyBtn;

    public Text m_OldValue;
    public Text m_NewValue;

    public GameObject m_BuyIcon1;
    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake() {
        windowId = WindowID.WindowID_Buff;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
    }

    void OnEnable() {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
    }

    void OnDisable() {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
    }

    void OnUpdate() {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow() {
        // Visibility is set before the lookup, so it is correct even when the charge item is
        // missing and the method returns early.
        m_BuyIcon1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyIcon2.gameObject.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        DataCharging data = DataCache.getChargeItemById((int)PayCode.BUFFGift);
        if(data == null) {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.BUFFGift));
            return;
        }

        m_OldValue.text = data.listCost;
        m_NewValue.text = data.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch) {
            m_ConfirmTip.text = ToolUtility.GetJiFeiTip(data.diamondPrice);
        }
    }

    private void OnCloseClick(GameObject go) {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    private void OnBuyClick(GameObject go) {
        m_BuyBtn.interactable = false;
        // The button is disabled before the purchase call and comes back after one second through
        // ReActiveBtn.
        StartCoroutine(ReActiveBtn(1.0f));

        GameBrain.Instance.NewActBuffBuy();
    }

    /// <summary>
    /// This coroutine always re-enables m_BuyBtn, the only purchase button in this window.
    /// </summary>
    private IEnumerator ReActiveBtn(float time) {
        yield return new WaitForSeconds(time);
        m_BuyBtn.interactable = true;
    }
}
