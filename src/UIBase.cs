using UnityEngine;

/// <summary>
/// UIManager 管理的界面基类
/// </summary>
public class UIBase : MonoBehaviour
{
    public WindowID m_UiId;
    public WindowType m_UiType;

    public void OnAnimComplete(bool isStart)
    {
        UIManager.Instance.UIAnimComplete(this, isStart);
    }
}
