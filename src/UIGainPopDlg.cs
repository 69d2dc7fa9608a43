using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Reward popup: gold and diamond rows when above 0, one copy of the hidden m_ItemTemplate per item.
/// </summary>
public class UIGainPopDlg : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Title;
    public Text m_GoldText;
    public Text m_DiamondText;
    public GameObject m_ItemRoot;
    public UICailiaoItem m_ItemTemplate;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_GainPop;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void Display(List<Item> items, int gold, int diamond, bool isGain)
    {
        m_Title.text = isGain ? "恭喜获得" : "可获得";
        m_GoldText.text = "铜钱 x" + gold;
        m_GoldText.gameObject.SetActive(gold > 0);
        m_DiamondText.text = "钻石 x" + diamond;
        m_DiamondText.gameObject.SetActive(diamond > 0);

        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < m_ItemRoot.transform.childCount; i++)
        {
            // The template must not sit under m_ItemRoot, or it is destroyed too.
            Destroy(m_ItemRoot.transform.GetChild(i).gameObject);
        }
        foreach (Item item in items)
        {
            GameObject go = Instantiate(m_ItemTemplate.gameObject);
            // SetParent keeps the world position and scale by default.
            go.transform.SetParent(m_ItemRoot.transform);
            go.GetComponent<UICailiaoItem>().init(item.EditId, item.Number);
        }
    }
}
