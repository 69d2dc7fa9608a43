/*
 * Shown when a purchase fails: confirming hides the tip, opens the recharge window and closes the
 * lottery window, while cancel and close only hide the tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryNoMoneyTips : MonoBehaviour
{
    public Button btnSure;
    public Button btnCancle;
    public Button btnClose;
    // Use this for initialization
    void Start()
    {
        // Listeners are added in Start, which runs the first time the tip becomes active.
        btnSure.onClick.AddListener(gotoCharege);
        btnCancle.onClick.AddListener(cancle);
        btnClose.onClick.AddListener(cancle);
    }

    public void show()
    {
        gameObject.SetActive(true);
    }

    private void gotoCharege()
    {
        cancle();
        FunctionUtility.OpenUIRecharge();
        UIWindowManager.Instance.HideUIWindow(WindowID.WindowID_Roulette);
    }

    private void cancle()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
