/*
 * Normal window for the PayCode.ZhaoXinAll offer, which also offers a trial fight. OnShow sets the
 * flag-driven icons and tip and fills the prices, and it runs again whenever OnResUpdate fires.
 * Buying calls GameBrain.NewActZhaoXin1Buy with a one-second lock. The trial button records where
 * it was started from, sets Global.ZhaoXId as the trial partner and loads the fight scene.
 * DealCallback reports to the caller whether both mNewActivityZhaoXBuy2 and mNewActivityZhaoXBuy3
 * are set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UINewActZhaoXin1 : UIWindow
{
    public Button m_BuyBtn;
    public Button m_CloseBtn;
    public Button m_ShiWanBtn;

    public Text m_ValueNew;
    public Text m_ValueOld;

    public GameObject m_BuyIcon1;
    public GameObject m_BuyIcon2;

    public Text m_ConfirmTip;

    public override void InitWindowOnAwake()
    {
        base.windowId = WindowID.WindowID_ZhaoXin1;
        base.windowType = WindowType.Normal;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyBtn.gameObject).onClick = OnBuyClick;
        EventTriggerListener.Get(m_ShiWanBtn.gameObject).onClick = OnShiWanClick;
    }

    /// <summary>
    /// Both subscriptions are removed in OnDisable, so neither event reaches a disabled window.
    /// </summary>
    void OnEnable()
    {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
        DelegateEventHandle.OnResUpdate += OnResUpdate;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
    }

    /// <summary>
    /// Re-runs the full OnShow on each resource update, including the icon switches and a fresh
    /// charge-entry lookup.
    /// </summary>
    void OnResUpdate()
    {
        OnShow();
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

        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ZhaoXinAll);

        // listCost is shown as the old value and diamondPrice as the new value, the same pairing
        // the ChaoZhi windows use.
        m_ValueOld.text = dataCharging.listCost;
        m_ValueNew.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
            m_ConfirmTip.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
    }

    /// <summary>
    /// The origin and the trial partner are written to shared singletons before the scene change is
    /// requested, so the fight scene can read them.
    /// </summary>
    void OnShiWanClick(GameObject go)
    {
        GameSystem.Instance.mClient.LastShiWanFrom = ShiWanFromType.ZhaoXin1;
        PlayerSelf.Instance.SetPartnerForShiWan(Global.ZhaoXId); 
        ToolUtility.ChangeScene(30001, Global.FightScene, "Loading");

    }

    void OnCloseClick(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// The button is locked and its one-second re-enable is started before the purchase call,
    /// blocking repeat requests.
    /// </summary>
    void OnBuyClick(GameObject go)
    {
        m_BuyBtn.interactable = false;
        StartCoroutine(ReActiveBtn(1f));
        GameBrain.Instance.NewActZhaoXin1Buy();
    }

    IEnumerator ReActiveBtn(float time)
    {
        yield return new WaitForSeconds(time);
        this.m_BuyBtn.interactable = true;
    }


    /// <summary>
    /// Runs only when a callback is set. mDiyStr is "BuySuccess" only when both flags are true, so
    /// Buy2 true with Buy3 false yields "NoBuy".
    /// </summary>
    public override void DealCallback()
    {
        if (mCallback != null)
        {

            UIWindowManager.CallbackData data = new UIWindowManager.CallbackData()
            {
                mWinId = WinId,
                mData = this.data,
                mDiyStr = PlayerSelf.Instance.mNewActivityZhaoXBuy2 && PlayerSelf.Instance.mNewActivityZhaoXBuy3 ? "BuySuccess" : "NoBuy",
            };
            mCallback(data);
        }
    }
}
