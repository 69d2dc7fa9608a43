/*
 * Popup for the single PayCode.ChaoZhiUp offer. OnShow switches the buy icons and confirm tip by
 * Global.NewJiFeiSwitch, then prices the offer from its charge entry using listCost as the old
 * price and diamondPrice as the new one. Buying calls GameBrain.NewActChaoZhiUp and locks the
 * button for one second. An OnNewActGainNormal notification hides the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActChaoZhiUp : UIWindow
{
    public Button m_BuyBtn;
    public Button m_CloseBtn;

    public Text m_OldPrice;
    public Text m_NewPrice;

    public GameObject m_BuyIcon1;
    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_ChaoZhi3;
        base.windowType = WindowType.Popup;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
    }

    /// <summary>
    /// Subscribes only while enabled, and OnDisable removes the handler again, so the static event
    /// does not call into a disabled window.
    /// </summary>
    void OnEnable()
    {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
    }

    void OnUpdate()
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow()
    {
        m_BuyIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        // A null entry means the pay code is absent from DataCache. That case is logged instead of
        // dereferenced.
        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiUp);
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.ChaoZhiUp));
        }
        else
        {
            m_OldPrice.text = dataCharging.listCost;
            m_NewPrice.text = dataCharging.diamondPrice.ToString();
            // GetJiFeiTip receives the same diamondPrice shown as the new price, so the tip and
            // the label agree.
            if (Global.NewJiFeiSwitch)
                m_ConfirmTip.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }
    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// The lock starts before GameBrain.NewActChaoZhiUp is called, which blocks repeat taps during
    /// the next second.
    /// </summary>
    void OnBuyClick(GameObject go)
    {
        m_BuyBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyBtn, 1f));
        GameBrain.Instance.NewActChaoZhiUp();
    }

    IEnumerator ReActiveBtn(Button btn, float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
