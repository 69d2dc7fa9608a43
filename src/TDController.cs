/*
 * Wraps TalkingData analytics for sessions, charges, missions, items, guides and custom events,
 * with almost every call gated by Global.TDSwitch. Awake registers the component as the persistent
 * instance, Start asks ObvaVikSDK for the channel, and init starts the session and account. A
 * charge is reported in two calls that share orderID: payRMBRequest creates the ID and
 * payRMBSuccess sends it, so a success is tied to the most recent request. Once a session has
 * started, focus changes end it and start it again.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class TDController : MonoBehaviour
{
	private static TDController _instance;
	
	private TDGAAccount account;
	
	private bool sessionStarted = false;
	
	private string channelID = "888000";
	private string appID = "YOUR_TALKINGDATA_APP_ID";
	
	private string orderID = string.Empty;
	
	/// <summary>
	/// Returns null, after logging an error, if accessed before Awake has run.
	/// </summary>
	public static TDController Instance
	{
		get
		{
			if (_instance == null)
			{
				Debug.LogError("SFTDController is not initialize");
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		_instance = this;
	}
	void Start()
	{
		ObvaVikSDK.Instance.getTDChannelID();
	}


	/// <summary>
	/// The channel is stored even when analytics is off; only with the switch on do the session and
	/// account start and sessionStarted become true.
	/// </summary>
	public void init(string _channelID) 
	{
		channelID = _channelID;
		
		if(!Global.TDSwitch)return;
		
		TalkingDataGA.OnStart(appID, channelID);

		account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId()+_channelID);
		
		sessionStarted = true;
	}
	
	//游戏充值统计
	public void payRMBRequest(PayCode payCode, bool is360=false) 
	{
		if(!Global.TDSwitch)return;
		
		String payCodeStr = ((int)payCode).ToString();
		
		DataCharging rewardItem = DataCache.getChargeItemById((int)payCode);

		// Combines the code name with local time in the current culture's format; kept for
		// payRMBSuccess.
		orderID = payCode.ToString() + "__" + DateTime.Now.ToString();		
		
		Dictionary<string,object> dictionary = new Dictionary<string, object>();
		
		dictionary.Add("orderId",orderID);
		
		dictionary.Add("payCode", payCodeStr);
		
		int price = rewardItem.price ;
		String itemNameCN= rewardItem.NameCN;
		
		String itemID = "ShotMessage";
		if(is360){itemID = "360";}
		
		float virtualCurrencyAmount = rewardItem.rewardGold;
		
		sendCustomEvent("请求够买_" + itemNameCN, dictionary);
		
		// The stored price is divided by 100, so a price of 600 is reported as 6 CNY.
		TDGAVirtualCurrency.OnChargeRequest(orderID, itemNameCN, (float)price/100, "CNY", virtualCurrencyAmount , itemID);
	}
	
	public void payRMBSuccess(PayCode payCode, bool is360=false) 
	{
		if(!Global.TDSwitch)return;
		
		DataCharging rewardItem = DataCache.getChargeItemById((int)payCode);

		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		
		// Reuses the orderID set by the most recent payRMBRequest.
		dictionary.Add("orderID",orderID);
		dictionary.Add(((int)payCode).ToString(), ((int)payCode).ToString());
		
		sendCustomEvent("购买成功_" + rewardItem.NameCN , dictionary);
		
		TDGAVirtualCurrency.OnChargeSuccess(orderID);
		
	}
	
	public void onRewardVirtualCurrency(double amount, string reason)
	{
		if(!Global.TDSwitch)return;
		
		// Before the session has started, the reward is retried every 5 seconds until it has.
		if (sessionStarted)
			TDGAVirtualCurrency.OnReward(amount, reason);
		else
			StartCoroutine(retryRewardVirtualCurrency(amount, reason)); 
	}

	private IEnumerator retryRewardVirtualCurrency(double amount, string reason)
	{
		yield return new WaitForSeconds(5f);
		onRewardVirtualCurrency(amount, reason);
	}

	public void updateLevel(int level) 
	{
		if(!Global.TDSwitch)return;
		
		if (Application.platform == RuntimePlatform.Android && account != null)
			account.SetLevel(level);
	}

	
	public void sendCustomEvent(string eventName, Dictionary<string,object> dic = null)
	{
		if(!Global.TDSwitch)return;
		
		// An event without parameters gets a placeholder entry so a dictionary is always sent.
		if(dic == null)
		{
			dic = new Dictionary<string,object>();
			dic.Add("empty",0);
		}
		
		TalkingDataGA.OnEvent(eventName,dic);
	}
	
	private void missionSuccessData(string missionID, int star, int die, float time,int maxLevel)
	{

	
		string eventName = "关卡成功_" + missionID;		
		Dictionary<string,object> dictionary = new Dictionary<string, object>();
		dictionary.Add("星级",star.ToString());
		dictionary.Add("死亡",die.ToString());
		dictionary.Add("时间",time);
		dictionary.Add("等级",maxLevel);
		sendCustomEvent(eventName, dictionary);
	}

	public void guideStatistic(int guideID, int guideStep=0)
	{
		string eventName = "引导_" + guideID;		
		Dictionary<string,object> dictionary = new Dictionary<string, object>();
		// Not gated here; sendCustomEvent applies the switch. The step is zero-padded to three
		// digits, so 7 becomes "007".
		dictionary.Add("guideID",string.Format("{0:000}", guideStep));		
		sendCustomEvent(eventName, dictionary);
	}
	
	public void useItem(string item, int num)
	{
		if(!Global.TDSwitch)return;
		
		TDGAItem.OnUse(item, num);
	}
	
	public void purchaseItem(string item, int num, float priceVirtualCurrency)
	{
		if(!Global.TDSwitch)return;
		
		TDGAItem.OnPurchase(item, num, priceVirtualCurrency);
	}
	
	public void missionBegin(string missionID) 
	{
		if(!Global.TDSwitch)return;

		TDGAMission.OnBegin(missionID);
	}
	
	public void missionSuccess(string missionID , BattleStatistic missionData)
	{
		if(!Global.TDSwitch)return;


		TDGAMission.OnCompleted(missionID);


		// Takes the highest hero level in the battle; with no heroes it reports 0.
		int maxLevel = 0;


		foreach (HeroBattleEnterData btd in missionData.GetHeros()) {

			if (maxLevel<btd.m_Lv){

				maxLevel = btd.m_Lv;
			}
				
		}

		missionSuccessData(missionID,missionData.Stars,missionData.DeadCount,missionData.BattleTime, maxLevel);
	}
	
	public void missionFail(string missionID, string reason) 
	{
		if(!Global.TDSwitch)return;
		
		TDGAMission.OnFailed(missionID, reason);
	}

	void OnDestroy()
	{
		if (sessionStarted)
		{
			//Release all cached stat data, must be called.
			TalkingDataGA.OnEnd();
		}
	}

	/// <summary>
	/// Ends the session when focus is lost and restarts it with the same app and channel IDs when
	/// focus returns.
	/// </summary>
	void OnApplicationFocus(bool isFocus)
	{
		if (sessionStarted)
		{
			if (isFocus)
				TalkingDataGA.OnStart(appID, channelID);
			else
				TalkingDataGA.OnEnd();
		}
	}
}
