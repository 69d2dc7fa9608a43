/*
 * Popup with two text lines and three buttons that reports the player's choice to a callback
 * supplied by the caller. A caller passes a Message to InitContent, which copies the texts,
 * callback and payload into the window. Each button then hides the window and, if a callback was
 * set, calls it with a CallbackData carrying the matching result string and the same payload.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShiWanBox : UIWindow
{
    public Text mContent1;
    public Text mContent2;
    public Button mBtnOk;
    public Button mShiWan;
    public Button mBtnCancel;
    
    
    public delegate void Callback(CallbackData data);
    
    /// <summary>
    /// Callers compare CallbackData.mResult against these values to tell which button was pressed.
    /// </summary>
    public static string OKString = "Ok";
    public static string ShiWString = "ShiWan";
    public static string CancelString = "Cancel";
    
    private Callback mMsgCallback;
    private object mData;

    public class CallbackData
    {
        public object mData;
        public string mResult;
    }

    public class Message
    {
        public string mTitle;
        public string mContext1;
        public string mContext2;
        public object mData;
        public Callback mCallback;
    }

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_ShiWanBox;
        windowType = WindowType.Popup;
        EventTriggerListener.Get(mBtnOk.gameObject).onClick = OnButtonOk;
        EventTriggerListener.Get(mShiWan.gameObject).onClick = OnButtonSW;
        EventTriggerListener.Get(mBtnCancel.gameObject).onClick = OnButtonCancel;
    }

    public void InitContent(Message msg)
    {
        // A null message leaves the previous texts, callback and payload in place, but the guide
        // notification below still runs.
        if (msg != null)
        {
            mContent1.text = msg.mContext1;
            mContent2.text = msg.mContext2;
            mMsgCallback = msg.mCallback;
            mData = msg.mData;
        }
        // Notifies the guide system using this GameObject's name.
        GuideManagerNew.Instance.OnUIActive(base.name);
    }

    public void OnButtonOk(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
        if (mMsgCallback != null)
        {
            CallbackData data = new CallbackData();
            data.mResult = OKString;
            data.mData = mData;
            mMsgCallback(data);
        }
    }

    public void OnButtonSW(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
        if (mMsgCallback != null)
        {
            CallbackData data = new CallbackData();
            data.mResult = ShiWString;
            data.mData = mData;
            mMsgCallback(data);
        }
    }

    public void OnButtonCancel(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
        if (mMsgCallback != null)
        {
            CallbackData data = new CallbackData();
            data.mResult = CancelString;
            data.mData = mData;
            mMsgCallback(data);
        }
    }
}
