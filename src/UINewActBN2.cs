/*
 * Shows three purchase offers (the whole bundle, the hero and the equipment), each priced from its
 * own charge item, plus a trial button that loads the fight scene. For each offer, OnShow switches
 * between two icons and a price tip according to Global.NewJiFeiSwitch, then fills the old and new
 * prices. It runs on display and again on every resource update while the window is enabled. Each
 * buy button disables itself for one second and calls its own purchase method on GameBrain, and
 * the gain event closes the window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UINewActBN2 : UIWindow {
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

    public GameObject m_BuyAllIcon1;
    public GameObject m_BuyAllIcon2;
    public GameObject m_BuyHeroIcon1;
    public GameObject m_BuyHeroIcon2;
    public GameObject m_BuyEquipIcon1;
    public GameObject m_BuyEquipIcon2;

    public Text m_BuyAllTip;
    public Text m_BuyHeroTip;
    public Text m_BuyEquipTip;

    public override void InitWindowOnAwake() {
        windowId = WindowID.WindowID_BianNv2;
        windowType = WindowType.Popup;

        EventTriggerListener.Get(m_CloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(m_BuyAllBtn.gameObject).onClick = OnBuyAllClick;
        EventTriggerListener.Get(m_BuyHeroBtn.gameObject).onClick = OnBuyHeroClick;
        EventTriggerListener.Get(m_BuyEquipBtn.gameObject).onClick = OnBuyEquipClick;
        EventTriggerListener.Get(m_ShiWanBtn.gameObject).onClick = OnShiWanClick;
    }

    /// <summary>
    /// The handlers are attached only while enabled and removed in OnDisable, so a disabled window
    /// neither refreshes nor hides on these events.
    /// </summary>
    void OnEnable() {
        DelegateEventHandle.OnNewActGainNormal += OnUpdate;
        DelegateEventHandle.OnResUpdate += OnResUpdate;
    }

    void OnDisable() {
        DelegateEventHandle.OnNewActGainNormal -= OnUpdate;
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
    }

    void OnResUpdate() {
        OnShow();
    }

    void OnUpdate() {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public override void OnShow() {
        // Icon1 and the tip show only with the switch on, and Icon2 only with it off; the same
        // pairing repeats for hero and equipment.
        m_BuyAllIcon1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyAllIcon2.gameObject.SetActive(!Global.NewJiFeiSwitch);
        m_BuyAllTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        m_BuyHeroIcon1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyHeroIcon2.gameObject.SetActive(!Global.NewJiFeiSwitch);
        m_BuyHeroTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        m_BuyEquipIcon1.gameObject.SetActive(Global.NewJiFeiSwitch);
        m_BuyEquipIcon2.gameObject.SetActive(!Global.NewJiFeiSwitch);
        m_BuyEquipTip.gameObject.SetActive(Global.NewJiFeiSwitch);

        // One local is reused for all three charge items, so each block must finish reading it
        // before the next lookup replaces it.
        DataCharging data = DataCache.getChargeItemById((int)PayCode.BianNvAll);
        m_OldAllPrice.text = data.listCost;
        m_NewAllPrice.text = data.diamondPrice.ToString();
        // The tip text is written only with the switch on; with it off the tip stays hidden and
        // keeps its earlier text.
        if (Global.NewJiFeiSwitch) {
            m_BuyAllTip.text = ToolUtility.GetJiFeiTip(data.diamondPrice);
        }

        data = DataCache.getChargeItemById((int)PayCode.BianNvHero);
        m_OldHeroPrice.text = data.listCost;
        m_NewHeroPrice.text = data.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch) {
            m_BuyHeroTip.text = ToolUtility.GetJiFeiTip(data.diamondPrice);
        }

        data = DataCache.getChargeItemById((int)PayCode.BianNvEquip);
        m_OldEquipPrice.text = data.listCost;
        m_NewEquipPrice.text = data.diamondPrice.ToString();
        if (Global.NewJiFeiSwitch) {
            m_BuyEquipTip.text = ToolUtility.GetJiFeiTip(data.diamondPrice);
        }
    }

    private void OnCloseClick(GameObject go) {
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// Records BianNv2 as the trial source, then sets the partner and changes scene the same way
    /// UINewActBN1 does.
    /// </summary>
    private void OnShiWanClick(GameObject go) {
        GameSystem.Instance.mClient.LastShiWanFrom = ShiWanFromType.BianNv2;
        PlayerSelf.Instance.SetPartnerForShiWan(Global.BianNId);
        ToolUtility.ChangeScene(30001, Global.FightScene, "Loading");
    }

    /// <summary>
    /// The bundle purchase calls the same GameBrain method as UINewActBN1's purchase buttons; hero
    /// and equipment use their own methods.
    /// </summary>
    private void OnBuyAllClick(GameObject go) {
        m_BuyAllBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyAllBtn, 1.0f));

        GameBrain.Instance.NewActBianNv1Buy();
    }

    private void OnBuyHeroClick(GameObject go) {
        m_BuyHeroBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyHeroBtn, 1.0f));

        GameBrain.Instance.NewActBianNv2Buy();
    }

    private void OnBuyEquipClick(GameObject go) {
        m_BuyEquipBtn.interactable = false;
        StartCoroutine(ReActiveBtn(m_BuyEquipBtn, 1.0f));
        
        GameBrain.Instance.NewActBianNv3Buy();
    }

    /// <summary>
    /// Each coroutine re-enables only the button passed in, so the three buttons are throttled
    /// separately.
    /// </summary>
    private IEnumerator ReActiveBtn(Button btn, float time) {
        yield return new WaitForSeconds(time);
        btn.interactable = true;
    }
}
