/*
 * Normal window selling the PayCode.JSEquip item. OnShow picks icons and tip by
 * Global.NewJiFeiSwitch and fills the old price (listCost) and new price (diamondPrice) from the
 * charge entry, logging an error if the entry is missing. Buying calls GameBrain.NewActJSEquipBuy
 * and locks m_BuyBtn for one second. Any OnNewActGainNormal notification closes the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActJS : UIWindow
{
    public Button m_CloseBtn;
    public Button m_BuyBtn;

    public Text m_OldPrice;
    public Text m_NewPrice;

    public GameObject m_BuyIcon1;
    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_JSEquip;
        base.windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
    }

    /// <summary>
    /// Registration lasts only while the window is enabled, because OnDisable unsubscribes the same
    /// handler.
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

        // Looks up the JSEquip charge entry on every OnShow, so price changes in DataCache appear
        // on the next open.
        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.JSEquip);
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.JSEquip));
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
    /// Here the purchase request is sent before the button is locked. The lock still blocks further
    /// taps for one second after this click.
    /// </summary>
    void OnBuyClick(GameObject go)
    {
        GameBrain.Instance.NewActJSEquipBuy();
        m_BuyBtn.interactable = false;
        StartCoroutine(ReActiveBtn(1f));
    }

    /// <summary>
    /// Takes no button parameter and always re-enables m_BuyBtn, the only button this window locks.
    /// </summary>
    IEnumerator ReActiveBtn(float time)
    {
        yield return new WaitForSeconds(time);
        m_BuyBtn.interactable = true;
    }
}
