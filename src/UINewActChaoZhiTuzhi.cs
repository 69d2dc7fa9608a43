/*
 * Popup for the single PayCode.ChaoZhiTuzhi offer. OnShow shows listCost as the old price and
 * diamondPrice as the new price from the cached charge entry. When Global.NewJiFeiSwitch is on, it
 * also shows a confirm tip built from that price. The buy button calls
 * GameBrain.NewActChaoZhiTuZhi, and the window closes itself on OnNewActGainNormal while enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActChaoZhiTuzhi : UIWindow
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
        // Uses the Popup type, while the combined three-offer window uses Normal.
        base.windowId = WindowID.WindowID_ChaoZhi2;
        base.windowType = WindowType.Popup;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
    }

    void OnEnable()
    {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
    }

    /// <summary>
    /// Hides this window on any OnNewActGainNormal notification.
    /// </summary>
    void OnUpdate()
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow()
    {
        m_BuyIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiTuzhi);
        // With no entry the error is logged and the price fields are left unchanged, though the
        // icons above have already been switched.
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.ChaoZhiTuzhi));
        }
        else
        {
            m_OldPrice.text = dataCharging.listCost;
            m_NewPrice.text = dataCharging.diamondPrice.ToString();
            // The tip text is refreshed only when the tip is visible. While the flag is off, the
            // hidden tip keeps its earlier text.
            if (Global.NewJiFeiSwitch)
                m_ConfirmTip.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }
    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    void OnBuyClick(GameObject go)
    {
        m_BuyBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyBtn, 1f));
        GameBrain.Instance.NewActChaoZhiTuZhi();
    }

    /// <summary>
    /// Waits one second of scaled time and then re-enables the button it was given.
    /// </summary>
    IEnumerator ReActiveBtn(Button btn, float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
