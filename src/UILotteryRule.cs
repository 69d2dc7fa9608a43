/*
 * Rule panel that UILottery activates; its close button deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryRule : MonoBehaviour
{
    public Button btnClose;
    void Awake()
    {
        btnClose.onClick.AddListener(close);
    }

    private void close()
    {
        gameObject.SetActive(false);
    }
}
