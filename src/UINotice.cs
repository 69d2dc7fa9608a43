using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Notice window; index counts DataBroadcast rows in id order.
/// </summary>
public class UINotice : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Content;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Notice;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void InitData(int index)
    {
        // Keys are sorted, so index 0 is the smallest id; index must be below the row count.
        List<int> ids = new List<int>(DataCache.BroadcastMap.Keys);
        ids.Sort();
        m_Content.text = DataCache.BroadcastMap[ids[index]].content;
    }
}
