/*
 * Popup for one weekly reward box. UILotteryRewardBox passes in the box row and its state, and
 * init shows either the claim confirmation or the points still needed, with a button to buy one
 * spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryBoxRewardPop : MonoBehaviour
{
    public Image ImgRewardIcon;
    public Text TxtRewardNum;
    public Text TxtRewradName;
    public Text TxtNeedPoint;
    public Text TxtGotPoint;
    public Button BtnBuyOnce;
    public Button BtnGo;
    public Button BtnClose;
    public Button BtnSure;
    public GameObject GetDesc;
    public GameObject NeedDesc;

    /// <summary>
    /// Any state other than NotGot is shown as not yet reached; the box never opens the popup when
    /// it is Got. The remaining points are the needed points minus LottoryTimes, floored at zero:
    /// need 30 with 12 gives 18.
    /// </summary>
    public void init(DataRouletteExBox data, BoxState state)
    {
        if (state == BoxState.NotGot)
        {
            GetDesc.SetActive(false);
            NeedDesc.SetActive(false);
            BtnSure.gameObject.SetActive(true);
            BtnGo.gameObject.SetActive(false);
            BtnBuyOnce.gameObject.SetActive(false);
        }
        else
        {
            GetDesc.SetActive(true);
            NeedDesc.SetActive(true);
            var needPoint = data.neededLuckNum;
            var curPoint = PlayerSelf.Instance.LottoryTimes;
            var leftPoint = needPoint - curPoint;
            leftPoint = leftPoint >= 0 ? leftPoint : 0;
            TxtNeedPoint.text = leftPoint.ToString();
            TxtGotPoint.text = curPoint.ToString();
            BtnGo.gameObject.SetActive(true);
            BtnBuyOnce.gameObject.SetActive(true);
            BtnSure.gameObject.SetActive(false);
        }

        gameObject.SetActive(true);
        TxtRewardNum.text = data.rewardNum1.ToString();
    }

    private void Awake()
    {
        BtnBuyOnce.onClick.AddListener(buyOnce);
        BtnClose.onClick.AddListener(close);
        BtnGo.onClick.AddListener(go);
        BtnSure.onClick.AddListener(go);
    }

    private void close()
    {
        gameObject.SetActive(false);
    }

    private void buyOnce()
    {
        close();
        // Relies on the popup being a direct child of the UILottery window.
        transform.parent.GetComponent<UILottery>().BtnBuyOnceClick(null);
    }

    private void go()
    {
        close();
    }

    // Use this for initialization
    void Start()
    {

    }
}
