/*
 * Popup window that offers only the PayCode.ChaoZhiStone item. OnShow fills the old and new price
 * from that item's charge entry, and the buy button calls GameBrain.NewActChaoZhiStone with a
 * one-second lock. Global.NewJiFeiSwitch picks the visible buy icon and whether a confirm tip
 * appears. An OnNewActGainNormal notification closes the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActChaoZhiStone : UIWindow
{
    public Button m_BuyStoneBtn;

    public Button m_CloseBtn;

    public Text m_OldPrice;

    public Text m_NewPrice;

    public GameObject m_BuyIcon1;

    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_ChaoZhi1;
        base.windowType = WindowType.Popup;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyStoneBtn.gameObject).onClick = OnBuyClick;
    }

    /// <summary>
    /// Paired with OnDisable, so only an enabled window hears OnNewActGainNormal, and it hears it
    /// once.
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

    /// <summary>
    /// Icon and tip visibility are set before the lookup, so they follow the flag even when the
    /// charge entry is missing.
    /// </summary>
    public override void OnShow()
    {
        m_BuyIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiStone);
        // A missing entry is logged with its pay code, and the price texts keep whatever they last
        // showed.
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.ChaoZhiStone));
        }
        else
        {
            m_OldPrice.text = dataCharging.listCost;
            m_NewPrice.text = dataCharging.diamondPrice.ToString();
            if (Global.NewJiFeiSwitch)
                m_ConfirmTip.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }
    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// The button is locked before the purchase call, so a second tap within one second sends no
    /// second request.
    /// </summary>
    void OnBuyClick(GameObject go)
    {
        m_BuyStoneBtn.interactable = false;         
        StartCoroutine(ReActiveBtn(m_BuyStoneBtn, 1f));
        GameBrain.Instance.NewActChaoZhiStone();
    }

    /// <summary>
    /// Waits one second of scaled time (WaitForSeconds) and then makes the given button tappable
    /// again.
    /// </summary>
    IEnumerator ReActiveBtn(Button btn, float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
