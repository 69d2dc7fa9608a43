/*
 * Static entry points that open game windows through UIWindowManager.Instance.InvokeUIWindow, each
 * one choosing a WindowID. Most windows are requested with true as the second argument and no
 * callback or data, and appear at once. Windows that need data before they appear are requested
 * with false. The returned UIWindow is then cast to its concrete class and filled through
 * InitData, Display, InitContent or a similar call, and ShowUI is called last. A few openers also
 * hide WorldTips first, or read PlayerSelf state to decide which window opens or whether any
 * opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunctionUtility
{
    public FunctionUtility()
    {

    }

    #region

    #region 基本界面功能，人物(强化，技能，进阶，角色)，抽奖，商城，背包，九馆，副本，活动，充值，签到，成就，补充说明
    // UIRole
    public static void OpenUIRole(FunctionType funcType, object data = null)
    {
        // One Role window serves several functions: UIFuncSet receives funcType to select the
        // function and receives data unchanged. WorldTips is hidden only when the manager returned
        // a window.
        UIWindow dlg = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Role, true, null, null);
        if (dlg != null)
        {
			WorldTips.Instance.Hide();
            UIRole role = dlg as UIRole;
            role.UIFuncSet(funcType, data);
        }
    }

    /// <summary>
    /// OpenUIStrengthen, OpenUISkill and OpenUIJinJie are all OpenUIRole with a fixed FunctionType
    /// and no data.
    /// </summary>
    public static void OpenUIStrengthen()
    {
        OpenUIRole(FunctionType.EquipStrength);
    }

    public static void OpenUISkill()
    {
        OpenUIRole(FunctionType.Skill);
    }

    public static void OpenUIJinJie()
    {
        OpenUIRole(FunctionType.EquipJinjie);
    }

	public static void OpenUIChouJiang()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ChouJiang, true, null, null);
    }
    
	public static void OpenUIMall()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Mall, true, null, null);
    }
    
	public static void OpenUIBag()
    {
		WorldTips.Instance.Hide();
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Bag, true, null, null);
    }
    
	public static void OpenUIJiuGuan()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_JiuGuan, true, null, null);
    }

	public static void OpenUIFubenSelect(object data = null)
    {
        // Requested with false so that InitData can run before ShowUI. The result is cast and used
        // without a null check, so the manager must return a UIFBSelect for this id.
        UIWindow dlg = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_FBSelect, false, null, null);
        UIFBSelect select = dlg as UIFBSelect;
        select.InitData(data);
        UIWindowManager.Instance.ShowUI(dlg);
    }

    public static void OpenUIActFbModeSel()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ActFbModeSel, true, null, null);
    }

    public static void OpenUIActFbSel(FBType type, int fbId = 0)
    {
        // Same two-step pattern as the dungeon selector: type and fbId, which defaults to 0, are
        // handed to InitData before ShowUI. The cast result is used directly.
        UIWindow dlg = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ActFbSel, false, null, null);
        UIActFbSel sel = dlg as UIActFbSel;
        sel.InitData(type, fbId);
        UIWindowManager.Instance.ShowUI(dlg);
    }

    public static void OpenUIRecharge()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Recharge, true, null, null);
    }

    public static void OpenUI7DayMark()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_7DaysMark, true, null, null);
    }

	public static void OpenUIAccomplishment()
    {
		WorldTips.Instance.Hide();
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Accomplishment, true, null, null);
    }

    public static void OpenUIRouleete()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Roulette, true, null, null);
    }

	public static void OpenUIVip()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Vip, true, null, null);
    }

    public static void OpenUIJSEquip()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_JSEquip, true, null, null);
    }

    public static void OpenUIBianNv2()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_BianNv2, true, null, null);
    }

    public static void OpenUIZhaoXin2()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ZhaoXin2, true, null, null);
    }

	//一元购
	public static void OpenUIOneYuan()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_OneYuan, true, null, null);
    }

	//升级buff
	public static void OpenUIBuff()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Buff, true, null, null);
    }

    //限时活动
    public static void OpenUIXianShi()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_XianshiNew, true, null, null);
    }

	//新超值大礼包界面
	public static void OpenUIChaoZhi()
	{
		UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ChaoZhiAll, true, null, null);
	}
	
	//限时冲小钱领礼瓶
	public static void OpenUITimeGift()
	{
		// A step value above zero opens the detail window. Zero or a negative value opens nothing
		// and instead shows a system tip telling the player to come back tomorrow.
		if(PlayerSelf.Instance.mNewActivityOnlineGiftStep > 0)
		{
			UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_TimeGiftDetail, true, null, null);
		}
		else
		{
			SystemTip.Instance.Display("明日再来领取奖励！", 2f, 0f);
		}
	}

	//首充次充
	public static void OpenUIRechargeAward()
	{
		// A gain count of 0 or below opens the first-recharge window and exactly 1 opens the
		// second-recharge window. A count of 2 or more opens nothing.
		if(PlayerSelf.Instance.FirstRechargeRewardGainCount <= 0)
		{
			UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_FirstRecharge, true, null, null);
		}
		else if(PlayerSelf.Instance.FirstRechargeRewardGainCount == 1)
		{
			UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_SecondRecharge, true, null, null);
		}
	}

	//额外神将招募1
	public static void OpenUIBianNv1(UIWindowManager.Callback callback = null, object data = null)
	{
		// callback and data go straight to the window manager, which attaches them to the window
		// it opens.
		UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_BianNv1, true, callback, data);
	}

	//额外神将招募1 data 1降招募一 2降招募二 3升随机
	public static void OpenUIZhaoXin1(UIWindowManager.Callback callback = null, object data = null)
	{
		UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ZhaoXin1, true, callback, data);
	}

    //超值礼包1
    public static void OpenUIChaoZhiStone()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ChaoZhi1, true, null, null);
    }

    //超值礼包2
    public static void OpenUIChaoZhiTuzhi()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ChaoZhi2, true, null, null);
    }

    //超值礼包3
    public static void OpenUIChaoZhiUp()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ChaoZhi3, true, null, null);
    }

    public static void OpenUIActivity(UIWindowManager.Callback callback= null, object data = null)
    {
        // Opened at once with callback and data forwarded to the manager.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_RActivity, true, callback, data);
        // When data is given it must be a boxed int, because it is unboxed to int and then cast to
        // RActivityType. ShowTarget then makes the window jump to that activity, which happens
        // only if the window really is a UIRechargeActivity.
        if (data != null)
        {
            UIRechargeActivity layer = window as UIRechargeActivity;
            RActivityType type = (RActivityType)((int)data);
            if(layer != null)
            {
                layer.ShowTarget(type);
            }
        }
		
		// Set on every call, whether or not data was given and whether or not the cast succeeded.
		PlayerSelf.Instance.TodayHasPopActivity = true;
    }

    public static void OpenUIMarkPop(int day)
    {
        // Nothing is shown if the manager returns null. Otherwise the window is cast, given the
        // day through Display and only then shown.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_MarkGain, false, null, null);
        if(window != null)
        {
            UIMarkPop mark = window as UIMarkPop;
            mark.Display(day);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    public static void OpenUISetting()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Setting, true, null, null);
    }

    public static void OpenUIKeFu()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_KeFu, true, null, null);
    }

    public static void OpenUIXianshi()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Xianshi, true, null, null);
    }

    #endregion

    #region 功能窗口

    /// <summary>
    /// 大厅延时处理
    /// </summary>
    public static void OpenLobbyDelayHandle()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_LobbyHandle, true, null, null);
    }

    /// <summary>
    /// 引导开关
    /// </summary>
    public static void OpenGuideSwitch()
    {
        UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_GuideSwitch, true, null, null);
    }

    /// <summary>
    /// 公告
    /// </summary>
    public static void OpenNotice(int index = 0)
    {
        // index defaults to 0. If the window is not a UINotice it is neither filled nor shown.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Notice, false, null, null);
        UINotice notice = window as UINotice;
        if(notice != null)
        {
            notice.InitData(index);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    /// <summary>
    /// 英雄介绍
    /// </summary>
    public static void ShowHero(int heroId)
    {
        // The hero id is applied through Init before ShowUI. A window that is not a UIHeroDisplay
        // stays hidden.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_HeroDisplay, false, null, null);
        UIHeroDisplay hero = window as UIHeroDisplay;
        if(hero!= null)
        {
            hero.Init(heroId);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    /// <summary>
    /// 消息框
    /// </summary>
    public static void ShowMessageBox(string context1, string context2, UIMessageBox.Callback callback, object data, bool isBuy = false, string context3 = "")
    {
        // Packs the three texts, data and callback into one Message so the box can return data to
        // the caller through callback when the player answers. isBuy goes to InitContent
        // separately, and context3 defaults to empty.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_MessageBox, false, null, null);
        UIMessageBox msgBox = window as UIMessageBox;
        // The null check is on window, not msgBox, so a window the manager returns for this id
        // must be a UIMessageBox.
        if(window != null)
        {
            UIMessageBox.Message msg = new UIMessageBox.Message();
            msg.mContext2 = context2;
            msg.mContext1 = context1;
            msg.mContext3 = context3;
            msg.mData = data;
            msg.mCallback = callback;
            msgBox.InitContent(msg, isBuy);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    /// <summary>
    /// 试玩框
    /// </summary>
    public static void ShowShiwanBox(string context1, string context2, UIShiWanBox.Callback callback, object data)
    {
        // Same pattern as ShowMessageBox but with two texts and no buy flag. The check is again on
        // window, so the returned window must be a UIShiWanBox.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_ShiWanBox, false, null, null);
        UIShiWanBox shiwanBox = window as UIShiWanBox;
        if (window != null)
        {
            UIShiWanBox.Message msg = new UIShiWanBox.Message();
            msg.mContext1 = context1;
            msg.mContext2 = context2;
            msg.mData = data;
            msg.mCallback = callback;
            shiwanBox.InitContent(msg);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    public static void ShowDetailDlg(Item item)
    {
        // The item is set through SetItemDetail before ShowUI, and a window of another class is
        // left hidden.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Detail, false, null, null);
        UIDetailDialog dlg = window as UIDetailDialog;
        if(dlg != null)
        {
            dlg.SetItemDetail(item, 0);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    public static void ShowBuyDlg(int mallId)
    {
        // mallId is passed to SetBuyItem before the window is shown.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_BuyDlg, false, null, null);
        UIBuyDlg dlg = window as UIBuyDlg;
        if(dlg != null)
        {
            dlg.SetBuyItem(mallId);
            UIWindowManager.Instance.ShowUI(window);
        }
    }

    /// <summary>
    /// 显示剧情
    /// </summary>
    public static void ShowDrama(UIWindowManager.Callback callback, List<DataDrama> drama)
    {
        // Shown at once with callback registered on the manager. StartDrama then starts the given
        // drama list, provided the window is a UIDrama.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Drama, true, callback, null);
        UIDrama dlg = window as UIDrama;
        if(dlg != null)
        {
            dlg.StartDrama(drama);
        }

    }

    /// <summary>
    /// 新手指引
    /// </summary>
    public static void ShowGuide(GameObject go, GuideItemNew gitem)
    {
        // ShowGuide and ShowGuideWithImage share the GuideNew window and the same target object
        // and guide item, and differ only in calling DoGuide or DoGuideWithImage.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_GuideNew, true, null, null);
        UIGuideNew guide = window as UIGuideNew;
        if(guide != null)
        {
            guide.DoGuide(go, gitem);
        }
    }

	public static void ShowGuideWithImage(GameObject go, GuideItemNew gitem)
    {
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_GuideNew, true, null, null);
        UIGuideNew guide = window as UIGuideNew;
        if(guide != null)
        {
            guide.DoGuideWithImage(go, gitem);
        }
    }

	public static void ShowGuideWithRect(Rect rect)
	{
		// Uses the separate Guide window and its UIGuide class, which receives a screen rect
		// through SetMask instead of a target object.
		UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_Guide, true, null, null);
        UIGuide guide = window as UIGuide;
        if(guide != null)
        {
			guide.SetMask(rect);
        }
	}

    public static void ShowGainDlg(List<Item> items, int gold, int diamond, bool isGain = true)
    {
        // Items, gold and diamond amounts and isGain, which defaults to true, are forwarded
        // unchanged to Display on the gain popup.
        UIWindow window = UIWindowManager.Instance.InvokeUIWindow(WindowID.WindowID_GainPop, true, null, null);
        UIGainPopDlg dlg = window as UIGainPopDlg;
        if(dlg != null)
        {
            dlg.Display(items, gold, diamond, isGain);
        }
    }
	#endregion


	#endregion
}
