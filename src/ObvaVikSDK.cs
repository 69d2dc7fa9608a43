/*
 * Connects the game to an Android Java layer: each request goes out through invokeJava as a
 * function name plus one string argument, and each answer comes back as a string to a private
 * method with the same name plus "_cb". Those callbacks write into Global and this object's
 * fields, or pass the answer on to a stored login or payment delegate. Off Android, invokeJava
 * does nothing, so login, getMobileOperator and payRMB fill in local results instead. Payment
 * codes are shifted by 100 for operators other than CM and by Global.PayCodeHeadConstAdd for 360
 * payments, and those shifts are undone when the result comes back.
 */
using UnityEngine;
using System;
using Core;


/// <summary>
/// 支付回调
/// </summary>
/// <param name="payCode"></param>
/// <param name="isSucceed"></param>
public delegate void PayCallbackDelegate(PayCode payCode, bool isSucceed);

public class ObvaVikSDK:MonoBehaviour
{
    //-------------------------- 单例 --------------------------------
    private static ObvaVikSDK _instance;
    /// <summary>
    /// Logs an error but still returns null when no instance has run Awake yet, so callers get a
    /// NullReferenceException rather than a new object.
    /// </summary>
    public static ObvaVikSDK Instance
    {
        get
        {
            if (_instance == null)
                Debug.LogError("ObvaVikSDK is not initialize");
            return _instance;
        }
    }

    [HideInInspector]
    public bool isTelShow = false;
    [HideInInspector]
    public bool isPayTipClear = false;
    [HideInInspector]
    public bool isSureText = false;
    [HideInInspector]
    public bool isSoundOn = false;

    /// <summary>
    /// Defaults to CM; payRMB, paySuccess and payFailed all test this value to decide whether to
    /// apply the 100 offset.
    /// </summary>
    [HideInInspector]
    public MOBILE mobileOp = MOBILE.CM;
    /// <summary>
    /// Holds the caller's login delegate between login and login_cb; it is cleared after one call,
    /// so each login request reports at most once.
    /// </summary>
    private Action<bool> onLoginCallback;
    private bool isGDGift = false;

    void Awake()
    {
        // The object survives scene loads, so the Java side can keep reaching the same callbacks;
        // _instance always points to whichever copy ran Awake last.
        GameObject.DontDestroyOnLoad(gameObject);
        _instance = this;
    }

    /// <summary>
    /// 3.1.3 HGSDK_getTDChannelID
    /// 获取 td 包名 和 td ChannelID，结果以“包名#ChannelID”格式返回。
    /// </summary>
    public void getTDChannelID()
    {
        invokeJava("getTDChannelID", string.Empty);
    }

    private void getTDChannelID_cb(string result)
    {
        Debug.Log("getTDChannelID_cb" + result);
        // The raw result string is passed on without splitting it.
        TDController.Instance.init(result);	
    }


    /// <summary>
    /// 3.1.4 HGSDK_Login SDK账户登录
    /// </summary>
    public void login(Action<bool> callback = null)
    {
        onLoginCallback = callback;
        if (Application.platform == RuntimePlatform.Android)
        {
            CLogger.Log("login android");
            this.invokeJava("login", string.Empty);
        }
        else
        {
            CLogger.Log("current platform = " + Application.platform);
            // Off Android, login succeeds at once and the callback runs before login returns.
            Global.isLogin = true;
            
            if (null != onLoginCallback)
            {
                onLoginCallback(Global.isLogin);
                onLoginCallback = null;
            }
        }
    }

    // 用户登录回调
    private void login_cb(string result)
    {
        CLogger.Log("login_cb:" + result);

        // Only the exact string "true" counts as success; any other answer, including an empty
        // one, marks the user as logged out.
        Global.isLogin = (result == "true") ? true : false;

        if (null != onLoginCallback)
        {
            onLoginCallback(Global.isLogin);
            onLoginCallback = null;
        }
    }

    public void getMobileOperator()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Sends two requests; their answers come back separately through getMobileOperator_cb
            // and getVersionName_cb.
            this.invokeJava("getMobileOperator", string.Empty);
			this.invokeJava("getVersionName",string.Empty);

        }
        else
        {
            // Off Android the operator is fixed to CT, so payRMB applies the 100 offset there too.
            mobileOp = MOBILE.CT;
            Global.mobileOp = mobileOp;
        }

    }

    private void getVersionName_cb(string version)
    {
        Global.apkVersionName = version;
    }
	
    private void getMobileOperator_cb(string result)
    {
        Debug.Log("getMobileOperator_cb: " + result);
        switch (result)
        {
            case "cm":
                mobileOp = MOBILE.CM;
                break;
            case "uni":
                mobileOp = MOBILE.UNI;
                break;
            case "ct":
                mobileOp = MOBILE.CT;
                break;
            default:
                mobileOp = MOBILE.CM;
                break;
        }

        mobileOp = MOBILE.CM;
    }

    /// <summary>
    /// 3.1.9 HGADK_getSDKShow	三个界面sdk接口：1—显示，2—不显示
    /// 在进入游戏时候调用接口1次，将所有控制界面显示的接口信息接收后全部返回，结果为true和false。
    /// </summary>
    public void getTelShow()
    {
        //3.1.9 TEL界面
        this.invokeJava("getTelShow", string.Empty);

        // The four gift flags are set to shown as defaults; later callbacks overwrite them only
        // when their queries are made and answered.
        Global.isJuexingGiftShow = true;
        Global.isDiamondGiftShow = true;
        Global.isBuffGiftShow = true;
        Global.isTopEquipGiftShow = true;
    }

    //3.1.11 HGSDK_getBuffShow  
    public void getBuffShow()
    {
        // Starts a chain: each callback issues the next query, in the order buff, equip, juexing,
        // diamond, and the diamond answer ends it.
        this.invokeJava("getBuffShow", string.Empty);
    }

    //3.1.12 HGSDK_getEquipShow
    public void getEquipShow()
    {
        this.invokeJava("getEquipShow", string.Empty);
    }
    //3.1.13 HGSDK_getDiamondShow
    public void getDiamondShow()
    {
        this.invokeJava("getDiamondShow", string.Empty);
    }

    //3.1.14 HGSDK_getJuexingShow
    public void getJuexingShow()
    {
        this.invokeJava("getJuexingShow", string.Empty);
    }


    private void getTelShow_cb(string result)
    {
        Debug.Log("getTelShow_cb" + result);
        this.isTelShow = (result == "true") ? true : false;

        Global.isTELShow = isTelShow;


    }

    private void getBuffShow_cb(string result)
    {
        Debug.Log("getBuffShow_cb" + result);
        // The buff answer is stored in Global.NewPopDlgSwitch, not in Global.isBuffGiftShow.
        Global.NewPopDlgSwitch = (result == "true") ? true : false;
        Debug.Log("isBUffGiftShow" + Global.NewPopDlgSwitch);
        getEquipShow();
    }

    private void getEquipShow_cb(string result)
    {
        Debug.Log("getEquipShow_cb" + result);
        Global.isTopEquipGiftShow = (result == "true") ? true : false;
        Debug.Log("isTopEquipGiftShow" + Global.isTopEquipGiftShow);
        getJuexingShow();
    }

    private void getDiamondShow_cb(string result)
    {
        Debug.Log("getDiamondShow_cb" + result);
        Global.isDiamondGiftShow = (result == "true") ? true : false;
        Debug.Log("isDiamondGiftShow" + Global.isDiamondGiftShow);

    }

    private void getJuexingShow_cb(string result)
    {
        Debug.Log("getJuexingShow_cb" + result);
        Global.isJuexingGiftShow = (result == "true") ? true : false;
        Debug.Log("isJuexingGiftShow" + Global.isJuexingGiftShow);
        getDiamondShow();
    }
    /// <summary>
    /// 3.1.10 HGSDK_getTipType
    /// 1-只显示取消，0-显示确认和取消按钮
    /// </summary>
    public void getTipType()
    {
        this.invokeJava("getTipType", string.Empty);
    }

    private void getTipType_cb(string result)
    {
        Debug.Log("getTipType_cb" + result);
        // "0" sets isPayTipClear and clears isSureText; any other value, including "1", does the
        // reverse.
        this.isPayTipClear = (result == "0") ? true : false;
        this.isSureText = (result == "0") ? false : true;
    }

    private void isMusicOn_cb(string result)
    {
        Debug.Log("isMusicOn_cb" + result);
        this.isSoundOn = (result == "true") ? true : false;
        // The background music and sound effect switches always follow the same single answer.
        if (isSoundOn)
        {
            Global.BGMSwitch = true;
            Global.AudioSwith = true;
        }
        else
        {

            Global.BGMSwitch = false;
            Global.AudioSwith = false;
        }

    }
    #region 3.3.1 payrmb 支付
    /// <summary>
    /// 3.3.1 payrmb
    /// 透传参数为支付代码。
    /// </summary>
    public void payRMB(PayCode _payCode, PayCallbackDelegate callback,bool is360)
    {
        SDK.Log("payRMB:"+_payCode.ToString());
        int payCode = (int)_payCode;
        // The value sent to Java is the charge item's ChargingID, not the PayCode number itself.
        // For example, ChargingID 5 with a non-CM operator is sent as "105", and with is360
        // Global.PayCodeHeadConstAdd is added on top of that.
        int ChargingID = DataCache.getChargeItemById(payCode).ChargingID;
        if (Instance.mobileOp != MOBILE.CM)
        {
            ChargingID += 100;
        }
        if (is360)
        {
            ChargingID += Global.PayCodeHeadConstAdd;
        }

        // Stored so that paySuccess and payFailed can report later; a second payRMB before the
        // answer replaces the first callback.
        this.payCallback = callback;

        if (Application.platform == RuntimePlatform.Android)
        {
            this.invokeJava("pay", ChargingID.ToString());

        }
        else
        {
            // Off Android both offsets are removed again, and the callback gets the ChargingID
            // cast to PayCode with success at once.
            if (Instance.mobileOp != MOBILE.CM)
            {
                ChargingID -= 100;
            }
            if (is360)
            {
                ChargingID -= Global.PayCodeHeadConstAdd;
            }
            this.payCallback((PayCode)ChargingID,true);
        }
    }
    #endregion

    #region 3.1.8 HGSDK_exitGame 退出游戏	

    ///退出游戏方法。

    public void exitGame()
    {
        this.invokeJava("exitGame", string.Empty);
    }
    #endregion 

    #region 3.3.2 支付结果上报
    /// <summary>
    /// 3.3.2 支付结果上报
    /// </summary>
    public void paySuccess(string sPayCode)
    {
        // int.Parse throws on a missing or non-numeric code, and payCallback must already be set
        // by payRMB or the call throws a NullReferenceException.
        int paycode = int.Parse(sPayCode);
        if (Instance.mobileOp != MOBILE.CM)
        {
            paycode -= 100;
        }
        // The 360 offset is removed only when the value left after the operator step is greater
        // than 100 plus Global.PayCodeHeadConstAdd.
        if (paycode > 100 + Global.PayCodeHeadConstAdd)
        {
            paycode -= Global.PayCodeHeadConstAdd;
        }
        PayCode payCode = (PayCode)paycode;

        this.payCallback(payCode,true);
    }

    public void payFailed(string sPayCode)
    {
        // Only the operator offset is removed before reporting the failure.
        int paycode = int.Parse(sPayCode);
        if (Instance.mobileOp != MOBILE.CM)
        {
            paycode -= 100;
        }
        PayCode payCode = (PayCode)paycode;

        this.payCallback(payCode, false);
    }
    #endregion
    #region Java调用

    /// <summary>
    /// JAVA调用
    /// </summary>
    /// <param name="funcName"></param>
    /// <param name="parameter"></param>
    private void invokeJava(string funcName, string parameter)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // A new handle to the Java class is made for each call, and the using block disposes
            // it afterwards.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.Single.Fight.UnityPlayerNativeActivity"))
                jc.CallStatic("invokeJava", funcName, parameter);
        }

    }
    #endregion

    #region 获取路径

    public string getInternalPath()
    {
        // There is no platform check here, so these path getters depend on the Android activity
        // being present.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("getInternalPath");
    }

    public string getExternalPath()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("getExternalPath");
    }
    #endregion
	
    #region 支付代码
    public PayCallbackDelegate payCallback;
    #endregion
    void Start()
    {
    }

    void Update()
    {
        // Unity reports the Android back button as Escape, so each press sends one exitGame
        // request.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.exitGame();
            
        }
    }
}
