using UnityEngine.UI;

public class UIDetailDialog : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Name;
    public Text m_Count;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Detail;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void SetItemDetail(Item item, int from)
    {
        // EditId is the props table id, as in UICailiaoItem.
        m_Name.text = DataCache.GetPropsById(item.EditId).name;
        m_Count.text = "数量：" + item.Number;
    }
}
