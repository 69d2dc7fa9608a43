/*
 * Shows a popup offering three bundles, each with an old and a new price, plus a ShiWan button
 * that loads a fight scene. InitWindowOnAwake wires the buttons once, and OnEnable/OnDisable
 * attach and detach two global events for as long as the window is active. OnShow fills the prices
 * from DataCache, and it runs again whenever resources update. A purchase is handed off to
 * GameBrain. A later OnNewActGainNormal event closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UINewActZhaoXin2 : UIWindow
{

    /// <summary>
    /// Each buy button is paired with two icons and a confirm tip. Global.NewJiFeiSwitch decides
    /// which icon shows and whether the tip shows.
    /// </summary>
    public Button m_BuyAllBtn;
    public Button m_BuyHeroBtn;
    public Button m_BuyEquipBtn;
    public Button m_CloseBtn;
    public Button m_ShiWanBtn;
    public Text m_OldAllPrice;
    public Text m_NewAllPrice;
    public Text m_OldHeroPrice;
    public Text m_NewHeroPrice;
    public Text m_OldEquipPrice;
    public Text m_NewEquipPrice;
    // 计费点提示
    public GameObject m_BuyAllIcon1;
    public GameObject m_BuyAllIcon2;
    public Text m_ConfirmTip1;
    public GameObject m_BuyHeroIcon1;
    public GameObject m_BuyHeroIcon2;
    public Text m_ConfirmTip2;
    public GameObject m_BuyEquipIcon1;
    public GameObject m_BuyEquipIcon2;
    public Text m_ConfirmTip3;
	public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_ZhaoXin2;
        windowType = WindowType.Popup;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyAllBtn.gameObject).onClick = OnBuyAllClick;
        EventTriggerListener.Get(m_BuyHeroBtn.gameObject).onClick = OnBuyHeroClick;
        EventTriggerListener.Get(m_BuyEquipBtn.gameObject).onClick = OnBuyEquipClick;
        EventTriggerListener.Get(m_ShiWanBtn.gameObject).onClick = OnShiWanClick;
    }
    void OnEnable()
    {
        // Unsubscribing in OnDisable keeps a hidden or destroyed window from receiving these
        // static events.
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
        DelegateEventHandle.OnResUpdate += OnResUpdate;
    }
    void OnDisable()
    {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
    }
    void OnResUpdate()
    {
        OnShow();
    }
    void OnUpdate()
    {
        // Any OnNewActGainNormal event closes the popup, whichever of the three buys triggered it.
        UIWindowManager.Instance.HideUIWindow(WinId);
    }
    public override void OnShow()
    {
        // Icon1 and the tip appear only when the switch is on, and Icon2 only when it is off, so
        // exactly one icon of each pair is visible.
        m_BuyAllIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyAllIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyHeroIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyHeroIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip2.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyEquipIcon1.SetActive(Global.NewJiFeiSwitch);
        m_BuyEquipIcon2.SetActive(!Global.NewJiFeiSwitch);
        m_ConfirmTip3.gameObject.SetActive(Global.NewJiFeiSwitch);

        // The same local is reused for the three charge items. Each one supplies the
        // struck-through listCost string and the numeric diamondPrice used both for display and
        // for the tip text.
        DataCharging dataCharging = DataCache.getChargeItemById((int)PayCode.ZhaoXinAll);
        m_OldAllPrice.text = dataCharging.listCost;
        m_NewAllPrice.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
        {
            m_ConfirmTip1.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }

        dataCharging = DataCache.getChargeItemById((int)PayCode.ZhaoXinHero);
        m_OldHeroPrice.text = dataCharging.listCost;
        m_NewHeroPrice.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
        {
            m_ConfirmTip2.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }

        dataCharging = DataCache.getChargeItemById((int)PayCode.ZhaoXinEquip);
        m_OldEquipPrice.text = dataCharging.listCost;
        m_NewEquipPrice.text = dataCharging.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch)
        {
            m_ConfirmTip3.text = ToolUtility.GetJiFeiTip(dataCharging.diamondPrice);
        }

    }

    void OnCloseClick(GameObject go)
    {

        UIWindowManager.Instance.HideUIWindow(WinId);
    }
    void OnShiWanClick(GameObject go)
    {
        // The source and the partner are set before ChangeScene, so they are already in place when
        // the fight scene loads.
        GameSystem.Instance.mClient.LastShiWanFrom = ShiWanFromType.ZhaoXin2;
        PlayerSelf.Instance.SetPartnerForShiWan(Global.ZhaoXId);
        ToolUtility.ChangeScene(30001, Global.FightScene, "Loading");
    }
    void OnBuyAllClick(GameObject go)
    {
        // The button is disabled for one second so that quick repeated taps cannot send the
        // purchase request several times.
        m_BuyAllBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyAllBtn, 1f));
        GameBrain.Instance.NewActZhaoXin1Buy();
    }
    void OnBuyHeroClick(GameObject go)
    {
        m_BuyHeroBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyHeroBtn, 1f));
        GameBrain.Instance.NewActZhaoXin2Buy();
    }
    void OnBuyEquipClick(GameObject go)
    {
        m_BuyEquipBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyEquipBtn, 1f));
        GameBrain.Instance.NewActZhaoXin3Buy();
    }
    /// <summary>
    /// Runs on this MonoBehaviour, so it only resumes while the window's GameObject stays active.
    /// </summary>
    IEnumerator ReActiveBtn(Button btn,float time)
    {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
