using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide window: the guide text (and image) with an arrow on the target; a tap hides it.
/// </summary>
public class UIGuideNew : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Content;
    public Image m_Image;
    public GameObject m_Arrow;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_GuideNew;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void DoGuide(GameObject go, GuideItemNew item)
    {
        Point(go, item);
        m_Image.gameObject.SetActive(false);
    }

    public void DoGuideWithImage(GameObject go, GuideItemNew item)
    {
        Point(go, item);
        m_Image.sprite = BattleResMgr.Instance.GetUISprite(item.mData.image);
        m_Image.gameObject.SetActive(true);
    }

    private void Point(GameObject go, GuideItemNew item)
    {
        m_Content.text = item.mData.content;
        m_Arrow.transform.position = go.transform.position;
    }
}
