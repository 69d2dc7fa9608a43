using UnityEngine;

/// <summary>
/// UIManager 管理的界面基类
/// </summary>
public class UIBase : MonoBehaviour
{
    public WindowID m_UiId;
    public WindowType m_UiType;

    /// <summary>
    /// 打开动画播完后界面自己显示，关闭动画播完后隐藏
    /// </summary>
    public void OnAnimComplete(bool isStart)
    {
        // Windows show or hide through UIWindowManager, while other bases are only deactivated on
        // close. UIManager is told in every case.
        UIWindow window = this as UIWindow;
        if (window != null && isStart)
        {
            UIWindowManager.Instance.ShowUI(window);
        }
        else if (window != null)
        {
            window.DoHideUI();
        }
        else if (!isStart)
        {
            gameObject.SetActive(false);
        }
        UIManager.Instance.UIAnimComplete(this, isStart);
    }
}
