/*
 * Popup that shows the current online-time gift and lets the player claim it once its timer has
 * run out. All setup happens in InitWindowOnAwake. It reads the gift step and remaining timer from
 * PlayerSelf, wires the buttons for either the waiting or the claimable state, and fills the gold,
 * diamond and item rewards from DataCache.timeGiftMap. Claiming grants the gift through GameBrain,
 * advances the step in PlayerSelf, saves, refreshes UIOnlineSumTime and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class UITimeGiftDetail : UIWindow
{
    public Image ImgCongratulate;
    public Image ImgSoonGet;
    public Image BtnCoverGet;
    public Image BtnCoverWait;
    public Button BtnGet;
    public Button BtnOut;
    public GameObject ItemParent;
    public GameObject ItemPrefab;
    public GameObject GOMoneyReward;
    public GameObject GODiamondReward;
    public Text TxtMoneyNum;
    public Text TxtDiamondNum;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_TimeGiftDetail;
        windowType = WindowType.Popup;
        // The step is used below as a key into DataCache.timeGiftMap and must be present there.
        int index = PlayerSelf.Instance.mNewActivityOnlineGiftStep;
        bool state = false;

        BtnGet.onClick.RemoveAllListeners();
        BtnOut.onClick.RemoveAllListeners();
        // A positive timer means the gift is still counting down, so both buttons only close the
        // popup.
        if (PlayerSelf.Instance.mCurOnlineGiftTimer > 0)
        {
            BtnCoverGet.gameObject.SetActive(false);
            BtnCoverWait.gameObject.SetActive(true);
            ImgCongratulate.gameObject.SetActive(false);
            ImgSoonGet.gameObject.SetActive(true);
            BtnGet.onClick.AddListener(close);
            BtnOut.onClick.AddListener(close);
            state = false;
        }
        else
        {
            state = true;
            BtnCoverGet.gameObject.SetActive(true);
            BtnCoverWait.gameObject.SetActive(false);
            ImgCongratulate.gameObject.SetActive(true);
            ImgSoonGet.gameObject.SetActive(false);
            BtnGet.onClick.AddListener(getReward);
        }

        List<Item> itemList = new List<Item>();
        char[] seperator = new char[]{ ';', '；'};
        DatatimeGift giftInfo = DataCache.timeGiftMap[index];
        if (giftInfo.gainGold > 0)
        {
            GOMoneyReward.SetActive(true);
            TxtMoneyNum.text = "x" + giftInfo.gainGold.ToString();
        }
        else 
        {
            GOMoneyReward.SetActive(false);
        }
        if (giftInfo.gainDiamond > 0)
        {
            GODiamondReward.SetActive(true);
            TxtDiamondNum.text = "x" + giftInfo.gainDiamond.ToString();
        }
        else
        {
            GODiamondReward.SetActive(false);
        }
        // gainGoods is a list of id,count pairs separated by ';' and split on ',', with the
        // full-width forms of both accepted. For example, "101,2;205,1" yields Item(101, 2) and
        // Item(205, 1). An entry whose first part is not an integer, such as an empty one, is
        // skipped, and a count that fails to parse leaves 0.
        string[] tempArray = giftInfo.gainGoods.Split(seperator);
        char[] seperatorItem = new char[] { ',', '，' };
        foreach (string item in tempArray)
        {
            string[] itemInfo = item.Split(seperatorItem);
            int itemId = 0;
            int itemNum = 0;
            if (int.TryParse(itemInfo[0], out itemId))
            {
                int.TryParse(itemInfo[1], out itemNum);
                itemList.Add(new Item(itemId, itemNum));
            }
        }
        // Destroy is deferred to the end of the frame, so the children stay in place while this
        // loop indexes them.
        for (int i = 0; i < ItemParent.transform.childCount; i++)
        {
            Destroy(ItemParent.transform.GetChild(i).gameObject);
        }
        UICailiaoItem uiItem;
        foreach (Item item in itemList)
        {
            GameObject go = GameObject.Instantiate(ItemPrefab);
            go.transform.SetParent(ItemParent.transform);
            uiItem = go.GetComponent<UICailiaoItem>();
            uiItem.init(item.EditId, item.Number);
        }
    }

    private void getReward()
    {
        int curIndex = PlayerSelf.Instance.mNewActivityOnlineGiftStep;
        int nextIndex = curIndex + 1;
        DatatimeGift giftInfo = DataCache.timeGiftMap[curIndex];
        GameBrain.Instance.GetTimeGift(giftInfo);

        // The current gift is granted before the step moves on. If the next step exists, its fate
        // becomes the new timer. After the last step, the step becomes -1 and the timer restarts
        // from step 1's fate, so the map needs a key of 1.
        if (DataCache.timeGiftMap.TryGetValue(nextIndex, out giftInfo))
        {
            PlayerSelf.Instance.mNewActivityOnlineGiftStep = nextIndex;
            PlayerSelf.Instance.mCurOnlineGiftTimer = giftInfo.fate;
        }
        else
        {
            PlayerSelf.Instance.mNewActivityOnlineGiftStep = -1;
            PlayerSelf.Instance.mCurOnlineGiftTimer = DataCache.timeGiftMap[1].fate;
        }
        PlayerSelf.Instance.Save();
        UIOnlineSumTime.Instance.fresh();
        close();
    }

    private void close()
    {
        // The window removes its own GameObject instead of hiding through UIWindowManager.
        NewActivityAbout.ShowSpecialGift();
        Destroy(gameObject);
    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
