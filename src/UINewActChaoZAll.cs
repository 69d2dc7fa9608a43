/*
 * Shows three discounted purchase offers side by side in one Normal window, one each for
 * PayCode.ChaoZhiStone, ChaoZhiTuzhi and ChaoZhiUp. OnShow reads each offer's charge entry from
 * DataCache and fills its old and new price. Global.NewJiFeiSwitch decides, for every offer, which
 * of two buy icons is shown and whether a confirm tip appears. Each buy button hands its purchase
 * to its own GameBrain method and locks itself for one second. Any OnNewActGainNormal notification
 * received while the window is enabled hides the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActChaoZAll : UIWindow
{
    public Button m_CloseBtn;

    public Button m_BuyStoneBtn;

    public Button m_BuyTuzhiBtn;

    public Button m_BuyUpBtn;

    public Text m_OldStonePrice;

    public Text m_NewStonePrice;

    public Text m_OldTuzhiPrice;

    public Text m_NewTuzhiPrice;

    public Text m_OldUpPrice;

    public Text m_NewUpPrice;

    public GameObject m_BuyStoneIcon1;
    public GameObject m_BuyStoneIcon2;
    public Text m_ConfirmTip1;
    public GameObject m_BuyTuzhiIcon1;
    public GameObject m_BuyTuzhiIcon2;

    public Text m_ConfirmTip2;
    public GameObject m_BuyUpIcon1;
    public GameObject m_BuyUpIcon2;
    public Text m_ConfirmTip3;


    /// <summary>
    /// Sets the window identity and binds all four click handlers here on awake, so reopening the
    /// window does not bind them again.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_ChaoZhiAll;
        base.windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyStoneBtn.gameObject).onClick = OnBuyStoneClick;
        EventTriggerListener.Get(m_BuyTuzhiBtn.gameObject).onClick = OnBuyTuzhiClick;
        EventTriggerListener.Get(m_BuyUpBtn.gameObject).onClick = OnBuyUpClick;
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps one OnUpdate registration while the
    /// window is enabled, so a re-enabled window is not notified twice.
    /// </summary>
    void OnEnable()
    {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
    }

    /// <summary>
    /// Closes the window on any OnNewActGainNormal notification, whichever of the three offers was
    /// bought.
    /// </summary>
    void OnUpdate()
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// For either flag value exactly one icon of each pair is active. True shows Icon1 and the
    /// confirm tip, and false shows Icon2 and hides the tip.
    /// </summary>
    public override void OnShow()
    {
        m_BuyStoneIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyStoneIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyTuzhiIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyTuzhiIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip2.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyUpIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyUpIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip3.gameObject.SetActive(Global.NewJiFeiSwitch);

        // One local is reused for all three lookups. Each block writes listCost as the old price
        // and diamondPrice as the new price, and sets the tip text only when the tip is visible.
        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiStone);
        m_OldStonePrice.text = dataCharging.listCost;
        m_NewStonePrice.text = dataCharging.diamondPrice.ToString();
        if(Global.NewJiFeiSwitch)
            m_ConfirmTip1.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);

        dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiTuzhi);
        m_OldTuzhiPrice.text = dataCharging.listCost;
        m_NewTuzhiPrice.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
            m_ConfirmTip2.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);

        dataCharging = DataCache.getChargeItemById((int)PayCode.ChaoZhiUp);
        m_OldUpPrice.text = dataCharging.listCost;
        m_NewUpPrice.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
            m_ConfirmTip3.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// The button is disabled before the purchase call and re-enabled after one second, so it sends
    /// at most one request per second. The other two buy buttons are locked independently.
    /// </summary>
    void OnBuyStoneClick(GameObject go)
    {
        m_BuyStoneBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyStoneBtn, 1f));
        GameBrain.Instance.NewActChaoZhiStone();
    }

    void OnBuyTuzhiClick(GameObject go)
    {
        m_BuyTuzhiBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyTuzhiBtn, 1f));
        GameBrain.Instance.NewActChaoZhiTuZhi();
    }

    void OnBuyUpClick(GameObject go)
    {
        m_BuyUpBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyUpBtn, 1f));
        GameBrain.Instance.NewActChaoZhiUp();
    }

    /// <summary>
    /// All three buy buttons share this coroutine. Each click starts its own copy, so a button
    /// becomes tappable again one second after its own click.
    /// </summary>
    IEnumerator ReActiveBtn(Button btn, float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
