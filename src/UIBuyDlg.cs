using UnityEngine.UI;

public class UIBuyDlg : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Name;
    public Text m_Price;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_BuyDlg;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    /// <summary>
    /// Only fills the labels; it does not show the window.
    /// </summary>
    public void SetBuyItem(int mallId)
    {
        DataMall mall = DataCache.GetMallItemById(mallId);
        m_Name.text = mall.name;
        m_Price.text = "价格：" + mall.price;
    }
}
