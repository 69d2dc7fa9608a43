/*
 * Keeps one UIWindow per WindowID under the UI root and shows or hides it on request.
 * InvokeUIWindow builds a missing or destroyed window from the prefab named in its DataUi row,
 * parents it under the root for its WindowType and caches it, while ShowUI caches a window made
 * elsewhere. Showing makes the window the last sibling, so it draws on top, before DoShowUI runs.
 * Hiding only calls DoHideUI, and the object is deactivated once UIAnimationComplete reports a
 * closing animation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 挂在UI根节点上，按窗口id创建、缓存、显示和隐藏UIWindow
/// </summary>
public class UIWindowManager : MonoBehaviour
{
    public delegate void Callback(CallbackData data);

    public class CallbackData
    {
        public WindowID mWinId;
        public object mData;
        public string mDiyStr;
    }

    private static UIWindowManager instance;
    public static UIWindowManager Instance
    {
        get
        {
            return instance;
        }
    }

    private Dictionary<WindowID, UIWindow> mWindows = new Dictionary<WindowID, UIWindow>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 已有的窗口直接复用，被销毁的重新创建
    /// </summary>
    public UIWindow InvokeUIWindow(WindowID id, bool show, Callback callback, object data)
    {
        UIWindow window;
        // A cached window whose object was destroyed compares equal to null in Unity, so it is
        // rebuilt here.
        if (!mWindows.TryGetValue(id, out window) || window == null)
        {
            DataUi ui = DataCache.GetUiDataById((int)id);
            GameObject go = Instantiate(Resources.Load<GameObject>(Global.UIPrefabPath + ui.prefab));
            go.name = ui.prefab;
            // FixedRoot、NormalRoot、PopupRoot
            RectTransform rt = go.GetComponent<RectTransform>();
            // Type 2, for example, names Popup and finds the child PopupRoot.
            rt.SetParent(transform.Find((WindowType)ui.type + "Root"));
            rt.anchoredPosition3D = Vector3.zero;
            rt.localScale = Vector3.one;
            window = go.GetComponent<UIWindow>();
            mWindows[id] = window;
        }
        if (show)
        {
            window.transform.SetAsLastSibling();
            window.DoShowUI(callback, data);
        }
        return window;
    }

    public void ShowUI(UIWindow window)
    {
        mWindows[window.WinId] = window;
        window.transform.SetAsLastSibling();
        window.DoShowUI(null, null);
    }

    public void HideUIWindow(WindowID id)
    {
        UIWindow window;
        if (mWindows.TryGetValue(id, out window) && window != null)
        {
            window.DoHideUI();
        }
    }

    /// <summary>
    /// 关闭动画播完后才真正隐藏
    /// </summary>
    public void UIAnimationComplete(UIWindow window, bool isStart)
    {
        if (!isStart)
        {
            window.gameObject.SetActive(false);
        }
    }
}
