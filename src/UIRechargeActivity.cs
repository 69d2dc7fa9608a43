/*
 * Shows recharge activity offers one at a time, with left and right arrows to page between them.
 * Reset gives each RechargeActivityItem its amount from Values. It hides every item and keeps the
 * ones the player has not completed in mVisibleList. If none remain, it closes the window. A
 * successful OnRechargeActivityResult runs Reset again, so a finished offer drops out of the
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One offer page. Its button sends mType and the stored amount to GameBrain.RechargeActivity.
/// </summary>
public class RechargeActivityItem : MonoBehaviour
{
    public Button mRecharge;
    public RActivityType mType;
    private int RMB;
    private bool complete;

    void Awake()
    {
        EventTriggerListener.Get(mRecharge.gameObject).onClick = OnRechargeClick;
    }

    public void Init(int value)
    {
        this.RMB = value;
    }

    /// <summary>
    /// A completed offer hides its recharge button.
    /// </summary>
    public void SetState(bool complete)
    {
        this.complete = complete;
        mRecharge.gameObject.SetActive(!this.complete);
    }

    void OnRechargeClick(GameObject go)
    {
        GameBrain.Instance.RechargeActivity(mType, RMB);
    }
}

public class UIRechargeActivity : UIWindow
{
    public Button mCloseBtn;
    public Button mArrowLeft;
    public Button mArrowRight;
    private int mIndex = 0;
    public List<RechargeActivityItem> mActivityList = new List<RechargeActivityItem>();
    public List<RechargeActivityItem> mVisibleList = new List<RechargeActivityItem>();

    /// <summary>
    /// Indexed by the position in mActivityList, so that list may hold at most three items.
    /// </summary>
    private int[] Values = new int[] {5,6,20 };

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_RActivity;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnCloseClick;
        EventTriggerListener.Get(mArrowLeft.gameObject).onClick = OnArrowLeftClick;
        EventTriggerListener.Get(mArrowRight.gameObject).onClick = OnArrowRightClick;
    }

    void OnEnable()
    {
        DelegateEventHandle.OnRechargeActivityResult += OnRActivityUpdate;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnRechargeActivityResult -= OnRActivityUpdate;
    }

    public void OnRActivityUpdate(RActivityType type, bool success)
    {
        // Failed results leave the current page unchanged.
        if (success)
        {
            Reset();
        }
    }

    public override void OnShow()
    {
        Reset();
    }

    public override void OnHide()
    {
        base.OnHide();
    }

    /// <summary>
    /// If the type is not among the visible offers, the window falls back to the first one.
    /// </summary>
    public void ShowTarget(RActivityType type)
    {
        int index = 0;
        for (int i = 0; i < mVisibleList.Count; i++)
        {
            if (mVisibleList[i].mType == type)
            {
                index = i;
                break;
            }
        }
        mIndex = index;
        ShowActivity(mIndex);
        SetArrowButton();
    }

    private void Reset()
    {
        mVisibleList.Clear();
        for (int i = 0; i < mActivityList.Count; i++)
        {
            int value = Values[i];
            mActivityList[i].Init(value);
            bool complete = false;
            // Positions 0, 1 and 2 are matched to the three PlayerSelf completion flags. Any
            // further position would count as not complete.
            switch (i)
            {
                case 0:
                    complete = PlayerSelf.Instance.mRActivityJueXing;
                    break;
                case 1:
                    complete = PlayerSelf.Instance.mRActivityBuffGift;
                    break;
                case 2:
                    complete = PlayerSelf.Instance.mRActivityEquipGift;
                    break;
            }
            mActivityList[i].gameObject.SetActive(false);
            if(!complete)
            {
                mVisibleList.Add(mActivityList[i]);
            }
        }
        // With nothing left to show, the window closes itself and skips the page setup.
        if (mVisibleList.Count <= 0)
        {
            UIWindowManager.Instance.HideUIWindow(WinId);
            return;
        }
        mIndex = 0;
        ShowActivity(mIndex);
        SetArrowButton();
    }

    private void SetArrowButton()
    {
        int visibleCount = mVisibleList.Count;
        // For example, with 3 visible offers at index 1 both arrows show. At index 2 only the left
        // arrow shows.
        mArrowLeft.gameObject.SetActive(mIndex > 0);
        mArrowRight.gameObject.SetActive(mIndex < visibleCount - 1);
    }

    private void ShowActivity(int index)
    {
        for (int i = 0; i < mVisibleList.Count; i++)
        {
            // Only the entry at mIndex is shown, and all other visible entries are hidden.
            mVisibleList[i].gameObject.SetActive(i == mIndex);
        }
    }

    private void OnCloseClick(GameObject go)
    {
        AudioManager.Instance.PlayEffectAudio("close", 1.0f);
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    private void OnArrowLeftClick(GameObject go)
    {
        // Hiding the arrows at the ends is what keeps mIndex within the visible list.
        --mIndex;
        ShowActivity(mIndex);
        SetArrowButton();
    }

    private void OnArrowRightClick(GameObject go)
    {
        ++mIndex;
        ShowActivity(mIndex);
        SetArrowButton();
    }

	
}
