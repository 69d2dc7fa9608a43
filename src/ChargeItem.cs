/*
 * One buy entry in the recharge screen. SetItem stores the amount, coin type and price and fills
 * the texts and icon, and a button click hands the whole item to the parent's
 * UIRecharge.OnBuyClick. SetItem must run before any click, because the parent is only set there.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 充值界面里的一个充值项
/// </summary>
public class ChargeItem : MonoBehaviour
{
    public Text mCoinNum;
    public Text mPrice;
    public Image mIcon;
    public Button mBuyBtn;

    public int mCoinValue;
    public CoinType mCoinType;
    public int mRMB;

    private UIRecharge mParent;

    void Awake()
    {
        mBuyBtn.onClick.AddListener(OnBuyClick);
    }

    public void SetItem(int coinNum, CoinType coinType, int price, Sprite icon, GameObject parent)
    {
        mCoinValue = coinNum;
        mCoinType = coinType;
        mRMB = price;
        mParent = parent.GetComponent<UIRecharge>();
        // E.g. 100 of Gold shows as "100铜钱"; any other coin type is labelled as diamonds.
        mCoinNum.text = coinNum + (coinType == CoinType.Gold ? "铜钱" : "钻石");
        mPrice.text = price + "元";
        mIcon.sprite = icon;
    }

    private void OnBuyClick()
    {
        mParent.OnBuyClick(this);
    }
}
