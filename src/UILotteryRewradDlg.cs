/*
 * Dialog listing drawn rewards in the grid's child slots. show fills them at once after a wheel
 * spin, PopShow reveals them one by one for the five-draw purchase, and the buy button starts
 * another single spin through the parent UILottery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UILotteryRewradDlg : MonoBehaviour
{
    public Button BtnClose;
    public Button BtnBuyOnce;
    public Button BtnSure;
    public GameObject grid;
	void Start ()
    {
        BtnClose.onClick.AddListener(close);
        BtnBuyOnce.onClick.AddListener(buyOnce);
        EventTriggerListener.Get(BtnSure.gameObject).onClick = OnSureClick;

    }

    /// <summary>
    /// Hides every grid slot, waits 0.5 s, then fills one slot every 0.5 s with a sound and a
    /// flash, so five rewards take 3 s. The grid needs at least as many children as there are
    /// rewards.
    /// </summary>
    public IEnumerator PopShow(DataRoulette[] datas)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < datas.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            AudioManager.Instance.PlayEffectAudio("levelup", 1f);
            var data = datas[i];
            grid.transform.GetChild(i).GetComponent<UILotteryRewardItem>().init(data);
            grid.transform.GetChild(i).GetComponent<UILotteryRewardItem>().Flash();
        }
       
    }

    public void show(DataRoulette[] datas)
    {
        AudioManager.Instance.PlayEffectAudio("levelup", 1f);
        gameObject.SetActive(true);
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < datas.Length; i++)
        {
            var data = datas[i];
            grid.transform.GetChild(i).GetComponent<UILotteryRewardItem>().init(data);
        }
        GuideManagerNew.Instance.OnUIActive(gameObject.name);
    }

    private void buyOnce()
    {
        close();
        // Relies on the dialog being a direct child of the UILottery window.
        transform.parent.GetComponent<UILottery>().BtnBuyOnceClick(null);
    }

    private void OnSureClick(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void close()
    {
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
