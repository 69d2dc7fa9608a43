using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Older guide window: a mask over the given screen rect; a tap hides it.
/// </summary>
public class UIGuide : UIWindow
{
    public Button m_CloseBtn;
    public Image m_Mask;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Guide;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void SetMask(Rect rect)
    {
        RectTransform rt = m_Mask.GetComponent<RectTransform>();
        rt.anchoredPosition = rect.center;
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rect.width);
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.height);
    }
}
