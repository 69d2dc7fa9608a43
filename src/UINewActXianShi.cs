/*
 * Normal window for the time-limited PayCode.XianShi offer, with a countdown. OnShow fills the
 * prices from listCost and costPrice and builds an RMB tip when Global.NewJiFeiSwitch is on. Each
 * frame, Update lowers PlayerSelf.Instance.XianshiTime, and Display renders it as hh:mm:ss.
 * Because the countdown writes this shared player value, the remaining time advances in whatever
 * state holds it, not in the window. Buying calls GameBrain.NewActXianShiBuy with a one-second
 * lock, and OnNewActGainNormal closes the window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActXianShi : UIWindow
{
    public Button m_CloseBtn;

    public Button m_BuyBtn;

    public Text m_OldPrice;

    public Text m_NewPrice;

    public Text m_TimeLeft;

    public GameObject m_BuyIcon1;

    public GameObject m_BuyIcon2;
    public Text m_ConfirmTip;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_XianshiNew;
        base.windowType = WindowType.Normal;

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

    void OnUpdate()
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow()
    {
        // Only m_BuyIcon2 is switched here; m_BuyIcon1 is left in its current state.
        m_BuyIcon2.SetActive(false);
        m_ConfirmTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.XianShi);
        if (dataCharging == null)
        {
            Debug.LogError(string.Format("计费点 {0} 不存在", PayCode.XianShi));
        }
        else
        {
            m_OldPrice.text = dataCharging.listCost;
            // Like the one-yuan window, the new price is costPrice and the tip comes from
            // GetRMBPayTip.
            m_NewPrice.text = dataCharging.costPrice.ToString();
            if (Global.NewJiFeiSwitch)
                m_ConfirmTip.text = ToolUtility.GetRMBPayTip(PayCode.XianShi);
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
        GameBrain.Instance.NewActXianShiBuy();
    }

    IEnumerator ReActiveBtn(Button btn, float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }

    /// <summary>
    /// Example: 3725.4 truncates to 3725, giving h 1, t 125, m 2, s 5 and the text "01:02:05" in
    /// green. At 3600 or less the text turns red, so 3600 shows "01:00:00" in red.
    /// </summary>
    void Display(float time)
    {
        int h = (int)time / 3600;
        int t = (int)time % 3600;
        int m = t / 60;
        int s = t % 60;

        Color color = Color.green;
        if (time <= 3600)
        {
            color = Color.red;
        }

        m_TimeLeft.color = color;
        m_TimeLeft.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
    }

    /// <summary>
    /// Subtracts the frame's deltaTime and clamps the result at 0. Once the value reaches 0, the
    /// check stays true and "00:00:00" is redrawn every frame. A negative value leaves the text
    /// untouched.
    /// </summary>
    void Update()
    {
        if (PlayerSelf.Instance.XianshiTime >= 0f)
        {
            PlayerSelf.Instance.XianshiTime -= Time.deltaTime;
            PlayerSelf.Instance.XianshiTime = Mathf.Max(0f, PlayerSelf.Instance.XianshiTime);
            Display(PlayerSelf.Instance.XianshiTime);
        }
    }
}
