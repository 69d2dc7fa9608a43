/*
 * VIP window that shows the VIP price and a single button whose action depends on one of three
 * states: the player is not yet VIP, is VIP with today's gift unclaimed, or has already claimed
 * it. UpdateState recomputes that state from PlayerSelf.Instance.Vip and redraws the icon, prices
 * and billing hints. It runs on show and again whenever a successful buy or daily-gain event
 * arrives. Button presses are throttled by a one-second cooldown that Update counts down.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIVip : UIWindow
{
    /// <summary>
    /// The values double as indexes into m_StateSprites: NoVip is 0, Ungain is 1 and HasGain is 2.
    /// </summary>
    private enum State
    {
        NoVip,
        Ungain,
        HasGain,
    }

    private const float BlockTime = 1f;

    public Button m_VipBtn;
    public Button m_CloseBtn;

    public Image m_Icon;
    public Sprite[] m_StateSprites;

    public Text m_OldPrice;
    public Text m_NewPrice;

    public GameObject m_BuyIcon1;
    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    private State m_VipState;
    /// <summary>
    /// Seconds left before the VIP button accepts another press; zero means ready.
    /// </summary>
    private float m_BlockEllapsed = 0f;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Vip;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_VipBtn.gameObject).onClick = OnVipBtnClick;
        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseBtnClick;
    }

    void OnEnable()
    {
        // Handlers are attached only while the object is enabled and are removed in OnDisable, so
        // a disabled window does not redraw on these events.
        DelegateEventHandle.OnVipBuyResult += OnVipBuyResult;
        DelegateEventHandle.OnVipGiftDailyGain += OnVipDailyGain;

    }
    void OnDisable()
    {
        DelegateEventHandle.OnVipBuyResult -= OnVipBuyResult;
        DelegateEventHandle.OnVipGiftDailyGain -= OnVipDailyGain;
    }

    public override void OnShow()
    {
        UpdateState();
    }

    private void UpdateState()
    {
        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.Vip);
        m_OldPrice.text = dataCharging.listCost;
        m_NewPrice.text = dataCharging.diamondPrice.ToString();

        if (!PlayerSelf.Instance.Vip.IsVip)
        {
            m_VipState = State.NoVip;
        }
        else
        {
            if (PlayerSelf.Instance.Vip.GainToday)
            {
                m_VipState = State.HasGain;
            }
            else
            {
                m_VipState = State.Ungain;
            }
        }

        m_Icon.sprite = m_StateSprites[(int)m_VipState];
        // In the HasGain state the button is disabled, since nothing is left to do today.
        m_VipBtn.interactable = m_VipState != State.HasGain;

        m_BuyIcon1.SetActive(Global.NewJiFeiSwitch);
        // With NewJiFeiSwitch on, icon 1 is always shown and the confirm tip appears only for a
        // non-VIP player. With it off, icon 2 appears only for a non-VIP player.
        m_BuyIcon2.SetActive((!Global.NewJiFeiSwitch) && (m_VipState == State.NoVip));
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch && (m_VipState == State.NoVip));
        if (Global.NewJiFeiSwitch && (m_VipState == State.NoVip))
        {
            m_ConfirmTip.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }
    }

    private void OnVipBuyResult(bool result)
    {
        if (result)
        {
            UpdateState();
        }
    }

    private void OnVipDailyGain(bool result)
    {
        if (result)
        {
            UpdateState();
        }
    }
    
    private void OnVipBtnClick(GameObject go)
    {
        if (m_BlockEllapsed > 0f)
        {
            return;
        }

        // The cooldown starts even though the state only changes when a result event calls
        // UpdateState, so further presses within one second are ignored.
        m_BlockEllapsed = BlockTime;

        if (m_VipState == State.NoVip)
        {
            GameBrain.Instance.BuyVip();
        }
        else if (m_VipState == State.Ungain)
        {
            GameBrain.Instance.GainVipGiftDaily();
        }
    }

    private void OnCloseBtnClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    private void Update()
    {
        if (m_BlockEllapsed > 0f)
        {
            m_BlockEllapsed -= Time.deltaTime;
            // Clamped at zero so the value never goes negative.
            m_BlockEllapsed = Mathf.Max(0f, m_BlockEllapsed);
        }
    }
}
