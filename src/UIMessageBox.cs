/*
 * Shows a popup with three text lines and OK and Cancel buttons, then reports the pressed button
 * to a callback supplied by the caller. InitContent copies a Message into the labels and stores
 * its callback and data. Each button hides the window and then calls that callback with OKString
 * or CancelString and the stored data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMessageBox : UIWindow
{
	public delegate void Callback(CallbackData data);

	public class CallbackData
	{
		public object mData;
		public string mResult;
	}

	public class Message
	{
		public string mContext2;
		public string mContext1;
		public string mContext3;
		public object mData;
		public Callback mCallback;
	}

    public Text mContent2;
    public Text mContent1;
    public Text mContent3;
    public Button mBtnOk;
    public Button mBtnCancel;

    public GameObject mOkIconNormal;
    public GameObject mOkIconBuy;
	
	public static string OKString = "Ok";
	public static string CancelString = "Cancel";

	Callback mMsgCallback = null;
	object mMsgData = null;
	
	public override void InitWindowOnAwake ()
	{
		windowId = WindowID.WindowID_MessageBox;
		windowType = WindowType.Popup;

		EventTriggerListener.Get(mBtnOk.gameObject).onClick = OnButtonOk;
		EventTriggerListener.Get(mBtnCancel.gameObject).onClick = OnButtonCancel;
	}
	
	/// <summary>
	/// A null msg keeps the previous texts, callback and data, but the OK icon still updates. The
	/// buy icon shows only when NewJiFeiSwitch and isBuy are both true; any other combination shows
	/// the normal icon.
	/// </summary>
	public void InitContent(Message msg, bool isBuy = false)
	{
		if (msg != null) {
            mContent2.text = msg.mContext2;
            mContent1.text = msg.mContext1;
            mContent3.text = msg.mContext3;
			mMsgCallback = msg.mCallback;
			mMsgData = msg.mData;
		}

        mOkIconBuy.SetActive(Global.NewJiFeiSwitch && isBuy);
        mOkIconNormal.SetActive(!Global.NewJiFeiSwitch || !isBuy);
	}

    public void OnButtonOk(GameObject go)
    {
        // The window is hidden first, and the callback then gets the data stored by the last
        // InitContent.
        UIWindowManager.Instance.HideUIWindow(WinId);

		if (mMsgCallback != null) {
			CallbackData data = new CallbackData() {
				mResult = OKString,
				mData = mMsgData
			};
			mMsgCallback(data);
		}
    }
    public void OnButtonCancel(GameObject go)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);

		if (mMsgCallback != null) {
			CallbackData data = new CallbackData() {
				mResult = CancelString,
				mData = mMsgData
			};
			mMsgCallback(data);
		}
    }
}
