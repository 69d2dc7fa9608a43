/*
 * Base class for windows handled by UIWindowManager, adding an id, a type, a shown flag and a
 * close callback on top of UIBase. Awake lets the subclass pick its id and type in
 * InitWindowOnAwake, then writes them back to UIBase's fields. DoShowUI and DoHideUI check
 * isShown, so repeated calls do nothing. Hiding reports back through the stored callback with the
 * window id and the data given at show time.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
public class UIWindow : UIBase
{
    protected WindowID windowId;
    protected WindowType windowType;

    protected UIWindowManager.Callback mCallback;
    protected object data;

    public bool isShown { get; private set; }

    public WindowID WinId
    {
        get 
        {
            return windowId;
        }
    }

    public WindowType WinType
    {
        get
        {
            return windowType;
        }
    }

    public bool IsDataOk    //界面数据是否都ok了
    {
        get;
        private set;
    }

    public bool IsAnimationOk   //界面动画是否played完毕
    {
        get;
        private set;
    }

    /// <summary>
    /// The default keeps whatever id and type UIBase already holds; subclasses overwrite both.
    /// </summary>
    public virtual void InitWindowOnAwake()
    {
        windowId = m_UiId;
        windowType = m_UiType;
    }

    void Awake()
    {
        InitWindowOnAwake();
        m_UiId = windowId;
        m_UiType = windowType;
    }

	void Update () { }
    
    public void DoShowUI(UIWindowManager.Callback callback,object data)
    {
        // Callback and data are replaced even when the window is already shown, so the latest
        // caller is the one notified on hide.
        this.mCallback = callback;
        this.data = data;
		if (!this.isShown)
		{
			this.isShown = true;
			this.DoShowAnimation();
			// The animation starts before OnShow, and DoShowUI calls only the parameterless OnShow
			// overload.
			this.OnShow();
		}
    }

	public virtual void DoShowAnimation()
	{
		this.StopAllCoroutines();
		this.gameObject.SetActive(true);
		Animation ani = this.GetComponent<Animation>();
		if (ani != null && ani.enabled)
		{
			ani.Rewind();
			ani.Play();
		}
	}

    public virtual void OnShow() { }

    public virtual void OnShow(object data) { }

    public void DoHideUI()
    {
		if (this.isShown)
        {
            this.isShown = false;
            // OnHide runs while the object is still active, and the callback fires only after the
            // object has been deactivated.
            OnHide();           //用于子类可重写此方法

            this.gameObject.SetActive(false);
			DealCallback();
        }
    }

    public virtual void OnHide() { }

    public virtual void DealCallback()
    {
        if (mCallback != null)
        {
            UIWindowManager.CallbackData data = new UIWindowManager.CallbackData();
            data.mWinId = WinId;
            data.mData = this.data;
            mCallback(data);
        }
    }

    IEnumerator RealHide()
    {
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }

    public void OnAnimationComplete(bool isStartAni)
    {
        // Marks the animation as finished and forwards isStartAni to UIWindowManager unchanged.
        IsAnimationOk = true;
        UIWindowManager.Instance.UIAnimationComplete(this, isStartAni);
    }
}
