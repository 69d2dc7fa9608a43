/*
 * Battle-failure panel that lets the player revive by spending diamonds, buy the missing diamonds,
 * or leave for the lobby. While enabled it listens for resource updates, which redraw the cost and
 * balance, and for revive results, where success hides the panel. Recharging pauses time and
 * passes a static callback to the payment controller; a successful payment grants the bought
 * diamonds and revives.
 */
using UnityEngine;
using UnityEngine.UI;
using Combat;

public class FightFailed : MonoBehaviour, ReviveHandleNotify.Listener
{
    public Button mReviveBtn;
    public Button mRechargeBtn;
    public Button mExitBtn;
    public Text mNeed;
    public Text mCurHave;

    void Awake()
    {
        EventTriggerListener.Get(mReviveBtn.gameObject).onClick = OnReviveBtnClick;
        EventTriggerListener.Get(mRechargeBtn.gameObject).onClick = OnRechargeClick;
        EventTriggerListener.Get(mExitBtn.gameObject).onClick = OnExitClick;
    }

    void OnEnable()
    {
        DelegateEventHandle.OnResUpdate += OnResUpdate;
        DelegateEventHandle.OnReviveResult += OnReviveResult;
    }

    void OnDisable()
    {
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
        DelegateEventHandle.OnReviveResult -= OnReviveResult;
    }

    public void OnResUpdate()
    {
        Display();
    }

    public void OnReviveResult(bool isSucc)
    {
        if (isSucc)
            gameObject.SetActive(false);
    }

    public void Display()
    {
        mNeed.text = Global.ReviveGoodsNeed.ToString();
        mCurHave.text = PlayerSelf.Instance.Diamond.ToString();
        // Exactly one of revive and recharge is shown. With a need of 10 and 7 diamonds held,
        // recharge appears.
        mReviveBtn.gameObject.SetActive(PlayerSelf.Instance.Diamond >= Global.ReviveGoodsNeed);
        mRechargeBtn.gameObject.SetActive(PlayerSelf.Instance.Diamond < Global.ReviveGoodsNeed);
    }

    void OnReviveBtnClick(GameObject go)
    {
        if (PlayerSelf.Instance.Diamond >= Global.ReviveGoodsNeed)
        {
            GameBrain.Instance.Revive();
        }
    }
    /// <summary>
    /// Being static, the callback holds no reference to this panel. On success the revive runs even
    /// when no charge item matches the code, and an unparsable reward adds 0 diamonds. Time resumes
    /// whether or not the payment succeeded.
    /// </summary>
    private static PayCallbackDelegate reviveRechargeCallback = (pCode, isSucc) =>//复活钻石支付回调
    {
        if (isSucc)
        {

            DataCharging chargeItem = DataCache.getChargeItemById((int)pCode);
            if (chargeItem != null)
            {
                int reward = 0;
                int.TryParse(chargeItem.rewardNum, out reward);
                GameBrain.Instance.AddDiamonds(reward);
            }
            GameBrain.Instance.Revive();
        }

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        return;
    };

    void OnRechargeClick(GameObject go)
    {
        // Only the shortfall is charged: needing 10 with 7 held asks for 3.
        int cost = Global.ReviveGoodsNeed - PlayerSelf.Instance.Diamond;
        PayCode pCode = PayController.Instance.getPayCodeDiamond(cost);
        Time.timeScale = 0;
        PayController.Instance.payRMB(pCode, reviveRechargeCallback,false);
    }

    void OnExitClick(GameObject go)
    {
        ToolUtility.ChangeScene(-1, Global.LobbyScene, "Loading");
    }
}
