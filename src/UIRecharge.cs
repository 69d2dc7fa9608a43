/*
 * Builds the recharge window, with optional tabs and a grid of gold and diamond purchase items.
 * OnShow sets up the tabs for the current platform and shows tab 0. Display maps a tab to a
 * RechargeType, destroys the old grid items and creates one ChargeItem per DataRecharge entry.
 * OnTabClick switches tabs, and OnBuyClick forwards the chosen item to GameBrain.BuyCoin.
 * mCurRechargeType decides whether a purchase is sent as special.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIRecharge : UIWindow
{
    public enum RechargeType
    {
        Normal,             //普通充值
        Special,          //特等充值
    }

    public Button mClose;
    public GameObject mItemRoot;
    /// <summary>
    /// These arrays are indexed directly by DataRecharge.icon, so every icon value in the data must
    /// be a valid index.
    /// </summary>
    public Sprite[] mGoldIcons;
    public Sprite[] mDiamondIcons;
    public TabItem[] mTabItems;

    private RechargeType mCurRechargeType;
    /// <summary>
    /// Holds every item created by Display so ClearAllGrids can destroy them before a rebuild and
    /// on hide.
    /// </summary>
    private List<ChargeItem> mChargeItemList = new List<ChargeItem>();

    private static UIRecharge instance = null;
    public static UIRecharge Instance
    {
        get
        {
            return instance;
        }
    }

    public override void InitWindowOnAwake()
    {
        // The static Instance is assigned here, when the window first awakes.
        instance = this;
        windowId = WindowID.WindowID_Recharge;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(mClose.gameObject).onClick = OnCloseClick;
    }

    public override void OnShow()
    {
       
        for (int i = 0; i < mTabItems.Length; i++)
        {
            if (mTabItems[i] != null)
            {
               
                // On PlatformType.Normal the tab items are hidden, although they are still
                // initialised.
                mTabItems[i].gameObject.SetActive(Global.Platform != PlatformType.Normal);
                string tip = Global.ChongzhiTip1;
                bool showTip = false;
                // Only tab 1 can get a platform-specific tip, and only for PT360, PTXiaomi and
                // PTAnzhi. Every other tab and platform uses ChongzhiTip1 with the tip hidden.
                if (i == 1)
                {
                    switch (Global.Platform)
                    {
                        case PlatformType.PT360:
                            tip = Global.ChongzhiTip360;
                            showTip = true;
                            break;
                        case PlatformType.PTXiaomi:
                            tip = Global.ChongzhiTipXiaomi;
                            showTip = true;
                            break;
                        case PlatformType.PTAnzhi:
                            tip = Global.ChongzhiTipAnzhi;
                            showTip = true;
                            break;
                    }
                }
                mTabItems[i].Init(tip, i, gameObject,showTip);
            }
        }

        Display(0);
    }

    private void Display(int tabIndex)
    {
        int rechargeType = 0;
        // An out-of-range tab falls back to Normal. For example, tabIndex 5 with two tabs gives
        // rechargeType 0, and tabIndex 1 gives Special.
        if (tabIndex < 0 || tabIndex >= mTabItems.Length)
        {
            rechargeType = 0;
        }
        else
        {
            
            switch (tabIndex)
            {
                case 0:
                case 1:
                    rechargeType = tabIndex;
                    break;
                default:
                    rechargeType = 0;
                    break;
            }
        }
        mCurRechargeType = (RechargeType)rechargeType;
        mTabItems[rechargeType].SetSelectedState(true);

        // Old items are destroyed before new ones are created, so switching tabs does not stack
        // duplicate grids.
        ClearAllGrids();

        Dictionary<int, DataRecharge> rechargeMap = DataCache.GetAllRecharge();

        if (rechargeMap == null)
        {
            return;
        }

        List<DataRecharge> goldList = new List<DataRecharge>();
        List<DataRecharge> diamondList = new List<DataRecharge>();
        foreach (var item in rechargeMap)
        {
            // A coinType of 0 goes to gold, and any other value goes to diamond.
            if (item.Value.coinType == 0)
            {
                goldList.Add(item.Value);
            }
            else
            {
                diamondList.Add(item.Value);
            }
        }

        int count = Mathf.Max(goldList.Count, diamondList.Count);

        GameObject pref = BattleResMgr.Instance.GetUIGameobject("ChargeItem");
        if (pref == null)
        {
            return;
        }

        // Items are created gold first, then diamond, at each step, so the two kinds alternate
        // under mItemRoot. For example, 3 gold and 1 diamond entries give gold0, diamond0, gold1,
        // gold2.
        for (int i = 0; i < count; i++)
        {
            if (i < goldList.Count)
            {
                GameObject go = GameObject.Instantiate(pref);
                AddChild(go, i * 2);
                ChargeItem item = go.GetComponent<ChargeItem>();
                if (item != null)
                {
                    mChargeItemList.Add(item);
                    item.SetItem(goldList[i].coinNum, CoinType.Gold, goldList[i].price, GetCoinSprite(CoinType.Gold, goldList[i].icon), gameObject);

                }
            }

            if (i < diamondList.Count)
            {
                GameObject go = GameObject.Instantiate(pref);
                AddChild(go, i * 2 + 1);
                ChargeItem item = go.GetComponent<ChargeItem>();
                if (item != null)
                {
                    mChargeItemList.Add(item);
                    item.SetItem(diamondList[i].coinNum, CoinType.Diamond, diamondList[i].price, GetCoinSprite(CoinType.Diamond, diamondList[i].icon), gameObject);
                }
            }
        }
    }

    /// <summary>
    /// The item is reparented to mItemRoot and its local scale, rotation and anchored position are
    /// reset, so the prefab's own transform does not carry over.
    /// </summary>
    private void AddChild(GameObject item, int index)
    {
        RectTransform rt = item.GetComponent<RectTransform>();
        rt.SetParent(mItemRoot.GetComponent<RectTransform>());
        rt.localScale = Vector3.one;
        rt.localEulerAngles = Vector3.zero;
        rt.anchoredPosition = Vector2.zero;
    }

    private Sprite GetCoinSprite(CoinType type, int iconIndex)
    {
        if (type == CoinType.Gold)
        {
            return mGoldIcons[iconIndex];
        }
        else
        {
            return mDiamondIcons[iconIndex];
        }
    }


    private void ClearAllGrids()
    {
        foreach (ChargeItem item in mChargeItemList)
        {
            // DestroyImmediate removes the objects at once, so the rebuilt grid never sits beside
            // old items.
            GameObject.DestroyImmediate(item.gameObject);
        }
        mChargeItemList.Clear();
    }

    public override void OnHide()
    {
        ClearAllGrids();
    }

    private void OnCloseClick(GameObject go)
    {
        AudioManager.Instance.PlayEffectAudio("close", 1.0f);
        NewActivityAbout.ShowSpecialGift();
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    /// <summary>
    /// Each tab except the clicked one is deselected. Display selects the clicked tab.
    /// </summary>
    public void OnTabClick(int index)
    {
        int tabCount = mTabItems.Length;
        for (int i = 0; i < tabCount; i++)
        {
            if (i == index)
            {
                Display(index);
            }
            else
            {
                mTabItems[i].SetSelectedState(false);
            }
        }
    }

    /// <summary>
    /// The only difference between the two types is the final flag passed to BuyCoin: false for
    /// Normal, true for Special.
    /// </summary>
    public void OnBuyClick(ChargeItem item)
    {
        if (item != null)
        {
            if (mCurRechargeType == RechargeType.Normal)
            {
                GameBrain.Instance.BuyCoin(item.mCoinValue, item.mCoinType, item.mRMB, false);
            }
            else if (mCurRechargeType == RechargeType.Special)
            {
                GameBrain.Instance.BuyCoin(item.mCoinValue, item.mCoinType, item.mRMB, true);
            }            
        }
    }
	
}
