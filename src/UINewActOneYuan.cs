/*
 * Normal window for the PayCode.OneYuan offer. It shows costPrice rather than diamondPrice as the
 * new price, and it builds its tip with GetRMBPayTip from the pay code instead of from a price.
 * Buying passes m_CurPart to GameBrain.NewActOneYuanBuy with a one-second button lock. UpdateState
 * closes the window on OnNewActGainNormal.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActOneYuan : UIWindow
{
    public Button m_CloseBtn;
    public Button m_BuyBtn;
    public Image m_TitleIcon;
    public Text m_OldPrice;
    public Text m_NewPrice;
    public Text m_ConfirmTip;

    public Sprite[] m_TitleSprites;
    public Sprite[] m_NameSprites;

    /// <summary>
    /// Passed unchanged to NewActOneYuanBuy on each buy click.
    /// </summary>
    EPartType m_CurPart;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_OneYuan;
        base.windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
    }

    void OnEnable()
    {
        DelegateEventHandle.OnNewActGainNormal += UpdateState;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= UpdateState;
    }

    /// <summary>
    /// Only the tip's visibility follows the flag here, because this window has no buy-icon pair.
    /// </summary>
    public override void OnShow()
    {
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.OneYuan);
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.OneYuan));
        }
        else
        {
            m_OldPrice.text = dataCharging.listCost;
            // costPrice is shown where the diamond-priced windows show diamondPrice.
            m_NewPrice.text = dataCharging.costPrice.ToString();
            if (Global.NewJiFeiSwitch)
                m_ConfirmTip.text = ToolUtility.GetRMBPayTip(PayCode.OneYuan);
        }
    }

    /// <summary>
    /// Runs on OnNewActGainNormal while enabled and simply hides the window.
    /// </summary>
    void UpdateState()
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// The coroutine starts before the button is disabled. Both steps happen in the same frame, so
    /// the one-second lock is unaffected.
    /// </summary>
    void OnBuyClick(GameObject go)
    {
        StartCoroutine(ReActiveBtn(1f));
        m_BuyBtn.interactable = false;
        GameBrain.Instance.NewActOneYuanBuy(m_CurPart);
    }

    IEnumerator ReActiveBtn(float time)
    {
        yield return new WaitForSeconds(time);
        this.m_BuyBtn.interactable = true;
    }
}
