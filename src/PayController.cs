/*
 * Picks a purchase code from a currency shortfall, starts a real-money purchase through
 * ObvaVikSDK, and grants the configured reward on success. payRMB first logs the request to
 * TDController and then hands the SDK a result callback. When the caller passes no callback,
 * payCallback takes that role and credits the reward through getRewardWithPaycode, which updates
 * PlayerSelf, saves and broadcasts a resource update.
 */
using UnityEngine;

public class PayController {

	static PayController _instance;
	public PayController(){}
	public static PayController Instance{
		get{
			if (_instance == null) 
			_instance = new PayController();
			return _instance;
		}
	}

	/// <summary>
	/// Picks the first tier whose range covers the shortfall: 60000 falls in 50001..110000 and
	/// gives Gold9w; zero or less gives Gold2w, and above 400000 the Gold40w default stays.
	/// </summary>
	public PayCode getPayCodeGold(int shortGold){

		PayCode payCode = PayCode.Gold40w;

		if (shortGold <= 20000) {
			payCode = PayCode.Gold2w;
		} else if (shortGold > 20000 && shortGold <= 50000) {
			payCode = PayCode.Gold4w;
		} else if (shortGold > 50000 && shortGold <= 110000) {
			payCode = PayCode.Gold9w;
		} else if (shortGold > 110000 && shortGold <= 180000) {
			payCode = PayCode.Gold15w;
		} else if (shortGold > 180000 && shortGold <= 400000) {
			payCode = PayCode.Gold40w;		
		}
		return payCode;
	}

	/// <summary>
	/// Same tiering for diamonds: 100 gives Diamond160; above 350 the Diamond450 default stays.
	/// </summary>
	public PayCode getPayCodeDiamond(int shortDiamond){
		
		PayCode payCode = PayCode.Diamond450;
		
		if (shortDiamond <= 20) {
			payCode = PayCode.Diamond20;

		} else if (shortDiamond > 20 && shortDiamond <= 45) {
			payCode = PayCode.Diamond45;

		} else if (shortDiamond > 45 && shortDiamond <= 96) {
			payCode = PayCode.Diamond96;
			
		} else if (shortDiamond > 96 && shortDiamond <= 160) {
			payCode = PayCode.Diamond160;

		} else if (shortDiamond > 160 && shortDiamond <= 350) {
			payCode = PayCode.Diamond450;		
		}
		return payCode;
	}
	public void payRMB(PayCode payCode, PayCallbackDelegate _callback, bool is360 = false)
	{
		PayCallbackDelegate fun = null;
		
		if (_callback == null) {
			fun = new PayCallbackDelegate(payCallback);						
		} else {
			
			// A caller callback replaces payCallback, so this path reports success and notifies
			// GameBrain but grants no reward itself.
			fun = delegate(PayCode code, bool isSuccess) {
				_callback(code, isSuccess);
				if (isSuccess){
					TDController.Instance.payRMBSuccess(code, is360);
					GameBrain.Instance.RechargeSuccNotify();
				}					
			};			
		}

		TDController.Instance.payRMBRequest(payCode, is360);

		ObvaVikSDK.Instance.payRMB(payCode, fun , is360);
	}

	public void payCallback(PayCode payCode, bool isSuccess){

		if (isSuccess) {
			TDController.Instance.payRMBSuccess(payCode);
			getRewardWithPaycode (payCode);
		}
	}
	
	public void getRewardWithPaycode(PayCode payCode){

		DataCharging item = DataCache.getChargeItemById((int)payCode);
		
		// Other reward types add nothing, yet the player is still saved and notified; int.Parse
		// throws if rewardNum is not numeric.
		switch(item.rewardType){
		case 1:
			PlayerSelf.Instance.Gold += item.rewardGold;
			break;
		case 2:				
			PlayerSelf.Instance.Diamond += int.Parse(item.rewardNum);
			break;
		case 3:				
			foreach(Item goods in ToolUtility.GetItemsByString(item.rewardNum))
				PlayerSelf.Instance.mBackPack.AddItem(goods);
			break;
		case 4:
			PlayerSelf.Instance.AddPartner(int.Parse(item.rewardNum));
			break;
		}
		PlayerSelf.Instance.Save();
		DelegateEventHandle.ResUpdateNotify();
	}
}
