using UnityEngine;

/// <summary>
/// UIManager 管理的界面基类
/// </summary>
public class UIBase : MonoBehaviour
{
    public WindowID m_UiId;
    public WindowType m_UiType;

    /// <summary>
    /// 关闭动画播完后隐藏
    /// </summary>
    public void OnAnimComplete(bool isStart)
    {
        if (!isStart)
        {
            gameObject.SetActive(false);
        }
        UIManager.Instance.UIAnimComplete(this, isStart);
    }
}
