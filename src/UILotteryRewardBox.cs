/*
 * One weekly reward box that unlocks when LottoryTimes reaches its threshold. init picks the
 * RouletteBoxMap row from the box's position among its siblings, and refreshBox sets the state and
 * the images. A click shows the popup and, if the box is unlocked, claims the diamonds. UILottery
 * refreshes every box after each saved draw.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryRewardBox : MonoBehaviour
{
    public Image ImgBox;
    public Image ImgCover;
    public Image ImgGot;
    public Image ImgGetReward;
    public Text TxtNeedPoint;

    private BoxState mCurBoxState;
    /// <summary>
    /// Position among siblings plus one; it keys RouletteBoxMap and selects the claim bit, so the
    /// third sibling uses row 3 and bit 8.
    /// </summary>
    private int mBoxIndex = 1;
    private DataRouletteExBox dataBox;
    private bool inited = false;

    public Button BtnBox;

    public void refreshBox()
    {
        // Does nothing until init has loaded dataBox, since UILottery may call it earlier.
        if (!inited)
            return;
        var curPoint = PlayerSelf.Instance.LottoryTimes;
        var usedPoint = PlayerSelf.Instance.LottoryTimesUsed;


        if (curPoint >= dataBox.neededLuckNum)
        {
            // LottoryTimesUsed holds one bit per box claimed this week.
            if ((usedPoint & (1 << mBoxIndex)) != 0)
            {
                ImgGetReward.enabled = false;
                ImgCover.enabled = true;
                ImgGot.enabled = true;
                mCurBoxState = BoxState.Got;
            }
            else
            {
                ImgGetReward.enabled = true;
                ImgCover.enabled = false;
                ImgGot.enabled = false;
                mCurBoxState = BoxState.NotGot;
            }
        }
        else
        {
            ImgCover.enabled = true;
            ImgGetReward.enabled = false;
            ImgGot.enabled = false;
            mCurBoxState = BoxState.NotEnough;
        }
    }

    public void init()
    {
        ImgGot.enabled = false;
        ImgGetReward.enabled = false;
        ImgCover.enabled = false;
        mBoxIndex = transform.GetSiblingIndex() + 1;

        Debug.Log("boxIndex:" + mBoxIndex);
        dataBox = DataCache.RouletteBoxMap[mBoxIndex];
        TxtNeedPoint.text = dataBox.neededLuckNum.ToString();
        inited = true;
        refreshBox();
    }

    private void Awake()
    {
        BtnBox.onClick.AddListener(onBoxClick);
    }

    private void onBoxClick()
    {
        // A claimed box ignores clicks; the popup opens in both other states, and only NotGot
        // claims.
        if (mCurBoxState == BoxState.Got)
            return;
        UILottery.Instance.showRewardPop(dataBox, mCurBoxState);
        if (mCurBoxState == BoxState.NotGot)
        {
            // Claiming sets this box's bit in the used mask and grants rewardNum1 diamonds, then
            // notifies listeners so the diamond text updates.
            PlayerSelf.Instance.LottoryTimesUsed |= 1 << mBoxIndex;
            PlayerSelf.Instance.Diamond += dataBox.rewardNum1;
            PlayerSelf.Instance.Save();
            DelegateEventHandle.ResUpdateNotify();
            refreshBox();
        }
    }

    // Use this for initialization
    void Start()
    {
        init();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
