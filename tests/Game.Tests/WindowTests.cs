/*
 * Exercises UIWindowManager and UIManager: the root a window is put under, reuse of an open
 * instance, hide callbacks, the FunctionUtility openers and the dialogs they fill, the first-time
 * guide, UIManager's queued events with popup animations, and EventTriggerListener's press
 * handling. Most checks read the Screen dump, where children are indented under their parent, and
 * Find reaches objects below UIRoot.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WindowTests : GameTest
{
	static UIWindowManager Windows
	{
		get { return UIWindowManager.Instance; }
	}

	/// <summary>
	/// A missing path makes Transform.Find return null and the .gameObject access throw, failing
	/// the test.
	/// </summary>
	static GameObject Find(string path)
	{
		return GameObject.Find(Global.UIRoot).transform.Find(path).gameObject;
	}

	[Fact]
	public void AWindowOpensUnderItsLayerShowsOnceAndHidesIntoTheOpenersCallback()
	{
		List<object> got = new List<object>();
		UIWindowManager.Callback cb = d => got.Add(d.mData);
		UIWindow bn = Windows.InvokeUIWindow(WindowID.WindowID_BianNv1, true, cb, 1);
		Assert.Equal("NormalRoot", bn.transform.parent.name);
		GameObject buy = bn.transform.Find("m_BuyBtn").gameObject;
		// The deactivated button shows that invoking an open window again returns the same
		// instance without rebuilding it.
		buy.SetActive(false);
		Assert.Same(bn, Windows.InvokeUIWindow(WindowID.WindowID_BianNv1, true, cb, 2));
		Assert.False(buy.activeSelf);
		// Hiding twice fires the callback once, with the data 2 from the latest invoke rather than
		// 1.
		Windows.HideUIWindow(WindowID.WindowID_BianNv1);
		Windows.HideUIWindow(WindowID.WindowID_BianNv1);
		Assert.False(bn.gameObject.activeSelf);
		Assert.Equal(new object[] { 2 }, got);

		Run("call FunctionUtility.OpenUITimeGift");
		UIWindow gift = Object.FindObjectOfType<UITimeGiftDetail>();
		Assert.Equal("PopupRoot", gift.transform.parent.name);
		// BtnOut destroys the popup: the old reference now equals null under Unity's
		// destroyed-object equality, and reopening makes a new, shown instance.
		Run("click UITimeGiftDetail/BtnOut");
		Run("call FunctionUtility.OpenUITimeGift");
		Assert.True(gift == null);
		Assert.True(Object.FindObjectOfType<UITimeGiftDetail>().isShown);
	}

	[Fact]
	public void TheOpenersShowTheirWindowsWithWhatTheyPass()
	{
		Run("call FunctionUtility.OpenUIRole Skill");
		Run("call FunctionUtility.OpenUIActFbSel Activity 20001");
		Run("call FunctionUtility.OpenUIMarkPop 2");
		Run("call FunctionUtility.OpenNotice 1");
		Run("call FunctionUtility.ShowHero 1002");
		Run("call FunctionUtility.ShowBuyDlg 1");
		Run("call FunctionUtility.OpenUIMall");
		// UIRole opened again after UIMall ends up as the last child of NormalRoot, on its Skill
		// page.
		Run("call FunctionUtility.OpenUIRole Skill");
		string screen = Screen();
		Assert.Contains("\n    UIMall\n    UIRole\n      m_CloseBtn [button]\n      m_SkillPage\n  PopupRoot", screen);
		Assert.False(Find("PopupRoot/WorldTips/mText").activeSelf);
		Assert.Contains("20001 text=\"铜钱试炼\" [button]\n          Mark", screen);
		Assert.Contains("m_Title text=\"第2天签到奖励\"\n      m_Icon sprite=item_2001\n      m_Name text=\"小经验药水\"\n      m_Num text=\"x2\"", screen);
		Assert.Contains("m_Content text=\"转盘活动开启：每周抽奖次数达标可开启宝箱。\"", screen);
		Assert.Contains("m_Name text=\"赤练鞭女\"\n      m_Icon sprite=head_1002", screen);
		Assert.Contains("m_Name text=\"小经验药水\"\n      m_Price text=\"价格：2000\"", screen);
	}

	[Fact]
	public void TheStageSelectListsChapterOneAndItsButtonsStartAStage()
	{
		Run("call FunctionUtility.OpenUIFubenSelect");
		string screen = Screen();
		Assert.Contains("m_StageRoot\n        10101 text=\"1-1 青石山道\" [button]\n        10102 text=\"1-2 幽暗密林\" [button]\n        10103 text=\"1-3 山贼古寨\" [button]\n  ", screen);
		// Clicking a stage and waiting 3 seconds switches to a BattleMode for scene 10102.
		Run("click 10102");
		Run("wait 3");
		Assert.Equal(10102, ((BattleMode)GameSystem.Instance.mClient.mCurrentGameMode).mSceneId);
	}

	[Fact]
	public void TheDetailGainAndGuideDialogsShowWhatTheyAreGiven()
	{
		FunctionUtility.ShowDetailDlg(new Item(2003, 4));
		FunctionUtility.ShowGainDlg(new List<Item> { new Item(2001, 2) }, 500, 0);
		DataGuideNew row = DataCache.GetGuideMap()[1];
		GameObject target = Find("PopupRoot/SystemTip");
		// The target is moved off the origin so the arrow check shows the arrow follows it.
		target.transform.localPosition = new Vector3(30, 40, 0);
		FunctionUtility.ShowGuideWithImage(target, new GuideItemNew(row));
		FunctionUtility.ShowGuideWithRect(new Rect(10, 20, 100, 50));
		string screen = Screen();
		Assert.Contains("m_Name text=\"强化石\"\n      m_Count text=\"数量：4\"", screen);
		Assert.Contains("m_Title text=\"恭喜获得\"\n      m_GoldText text=\"铜钱 x500\"\n      m_ItemRoot\n        m_ItemTemplate(Clone)\n          icon sprite=item_2001\n          num text=\"x2\"\n          name1 text=\"小经验药水\"", screen);
		Assert.Contains("m_Content text=\"" + row.content + "\"\n      m_Image sprite=" + row.image + "\n      m_Arrow", screen);
		Assert.Equal(target.transform.position, Find("PopupRoot/UIGuideNew/m_Arrow").transform.position);
		RectTransform mask = Find("PopupRoot/UIGuide/m_Mask").GetComponent<RectTransform>();
		// The mask is centred on the rect: (10 + 100/2, 20 + 50/2) = (60, 45), width 100.
		Assert.Equal(new Vector2(60, 45), mask.anchoredPosition);
		Assert.Equal(100, mask.rect.width);
		Run("click UIGuideNew/m_CloseBtn");
		Assert.DoesNotContain("UIGuideNew", Screen());
	}

	[Fact]
	public void TheDramaShowsOneLinePerTapThenCallsBack()
	{
		int done = 0;
		FunctionUtility.ShowDrama(d => done++, DataCache.GetDramaDataById(1));
		Assert.Contains("m_Content text=\"山贼占了青石山道，百姓苦不堪言。\"", Screen());
		// Two taps reach the third line; the callback runs only on the tap after it, which also
		// closes the window.
		Run("click UIDrama/m_NextBtn");
		Run("click UIDrama/m_NextBtn");
		Assert.Contains("m_Content text=\"好，今日便替天行道！\"", Screen());
		Assert.Equal(0, done);
		Run("click UIDrama/m_NextBtn");
		Assert.Equal(1, done);
		Assert.DoesNotContain("UIDrama", Screen());
	}

	[Fact]
	public void TheMessageAndTrialBoxesAnswerWithTheButtonAndTheCallersData()
	{
		List<string> got = new List<string>();
		// The callback gets the button result joined with the caller's data, giving "Ok7"; true
		// shows the buy icon on OK, the default the normal icon.
		FunctionUtility.ShowMessageBox("购买", "确定吗？", d => got.Add(d.mResult + d.mData), 7, true);
		Assert.Contains("mContent2 text=\"确定吗？\"\n      mContent1 text=\"购买\"\n      mContent3\n      mBtnOk [button]\n      mBtnCancel [button]\n      mOkIconBuy\n", Screen());
		Run("click UIMessageBox/mBtnOk");
		Run("call FunctionUtility.ShowHero 1002");
		FunctionUtility.ShowMessageBox("提示", "确定吗？", d => got.Add(d.mResult + d.mData), 8);
		Assert.Contains("m_Icon sprite=head_1002\n    UIMessageBox\n      mContent2 text=\"确定吗？\"\n      mContent1 text=\"提示\"\n      mContent3\n      mBtnOk [button]\n      mBtnCancel [button]\n      mOkIconNormal\n", Screen());
		Run("click UIMessageBox/mBtnCancel");
		foreach (string button in new[] { "mBtnOk", "mShiWan", "mBtnCancel" })
		{
			// The trial box is given the button name as data, so each click reports its result
			// followed by that name.
			FunctionUtility.ShowShiwanBox("试玩", "先试试？", d => got.Add(d.mResult + d.mData), button);
			Assert.Contains("mContent1 text=\"试玩\"\n      mContent2 text=\"先试试？\"", Screen());
			Run("click UIShiWanBox/" + button);
		}
		Assert.Equal(new[] { "Ok7", "Cancel8", "OkmBtnOk", "ShiWanmShiWan", "CancelmBtnCancel" }, got);
		Assert.DoesNotContain("Box", Screen());
	}

	[Fact]
	public void AWindowsGuideShowsOnItsTargetTheFirstTimeItOpensOnly()
	{
		// Reflection clears GuideManagerNew's static instance so guide progress starts fresh and
		// the first-open guide shows.
		typeof(GuideManagerNew).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// The roulette is created hidden so its target button can be moved before the opener shows
		// it.
		UIWindow lottery = Windows.InvokeUIWindow(WindowID.WindowID_Roulette, false, null, null);
		Transform target = lottery.transform.Find("BtnBuyOnce");
		target.localPosition = new Vector3(5, 6, 0);
		Run("call FunctionUtility.OpenUIRouleete");
		Assert.Contains("UIGuideNew\n      m_CloseBtn [button]\n      m_Content text=\"点这里转一次轮盘，幸运值满了必出稀有奖励！\"\n      m_Arrow", Screen());
		Assert.Equal(target.position, Find("PopupRoot/UIGuideNew/m_Arrow").transform.position);
		Run("click UIGuideNew/m_CloseBtn");
		Run("click UILottery/BtnClose");
		Run("call FunctionUtility.OpenUIRouleete");
		// The second opening reuses the window and shows no guide.
		Assert.True(lottery.isShown);
		Assert.DoesNotContain("UIGuideNew", Screen());
	}

	[Fact]
	public void UIManagerRunsOneEventAtATimeAndThePopupsAnimationsEndBeforeItsShowAndHideDo()
	{
		// Hiding a window that was never shown logs that it does not exist.
		Assert.Contains("UI (id = WindowID_Bag) 不存在", Logged("call UIManager.Instance.HideUI WindowID_Bag"));
		// UIManager handles one event at a time: right after both calls only the mall is shown,
		// and the VIP window replaces it after 0.1 seconds.
		Run("call UIManager.Instance.ShowUI WindowID_Mall");
		Run("call UIManager.Instance.ShowUI WindowID_Vip");
		Assert.Contains("NormalRoot\n    UIMall(Clone)\n  PopupRoot", Screen());
		Run("wait 0.1");
		Assert.Contains("NormalRoot\n    UIVip(Clone)\n      m_VipBtn [button]\n      m_CloseBtn [button]\n      m_Icon sprite=NoVip\n      m_OldPrice text=\"40\"", Screen());
		Run("click UIVip(Clone)/m_CloseBtn");
		Assert.DoesNotContain("UIVip", Screen());

		Run("call UIManager.Instance.ShowUI WindowID_Notice");
		UINotice notice = Object.FindObjectOfType<UINotice>();
		Assert.Equal("PopupRoot", notice.transform.parent.name);
		// The popup sits under PopupRoot but is not shown until a frame passes; after hiding it is
		// inactive only once 0.1 seconds have passed.
		Assert.False(notice.isShown);
		Run("wait 0");
		Assert.True(notice.isShown);
		Run("call UIManager.Instance.HideUI WindowID_Notice");
		Run("wait 0.1");
		Assert.False(notice.gameObject.activeSelf);
		Run("call UIManager.Instance.ShowUI WindowID_Notice");
		Run("wait 0.1");
		Assert.Contains("PopupRoot\n    SystemTip\n    WorldTips\n      mText\n    UINotice(Clone)\n      m_CloseBtn [button]", Screen());
		Run("click UINotice(Clone)/m_CloseBtn");
		Assert.DoesNotContain("UINotice", Screen());
		Run("call UIManager.Instance.ShowUI WindowID_Notice");
		Run("wait 0.1");
		Assert.Contains("UINotice(Clone)", Screen());
		// The queued hide and VIP show both run: after 0.1 seconds the notice is gone and the VIP
		// window is shown.
		Run("call UIManager.Instance.HideUI WindowID_Notice");
		Run("call UIManager.Instance.ShowUI WindowID_Vip");
		Run("wait 0.1");
		Assert.DoesNotContain("UINotice", Screen());
		Assert.Contains("NormalRoot\n    UIVip(Clone)", Screen());

		DataUi bag = DataCache.GetUiDataById((int)WindowID.WindowID_Bag);
		// Pointing the bag row at a missing prefab shows the queue still reaches the notice; the
		// finally block restores it because DataCache hands out this same row object.
		bag.prefab = "UIMissing";
		try
		{
			Run("call UIManager.Instance.ShowUI WindowID_Bag");
			Run("call UIManager.Instance.ShowUI WindowID_Notice");
			Run("wait 0.2");
			Assert.Contains("UINotice(Clone)", Screen());
		}
		finally
		{
			bag.prefab = "UIBag";
		}
	}

	[Fact]
	public void APressDoubleClicksWithin04SecondsLongPressesFromOneSecondAndClicksWithASound()
	{
		List<string> got = new List<string>();
		FunctionUtility.ShowMessageBox("提示", "确定吗？", d => got.Add(d.mResult), null);
		EventTriggerListener ok = Find("PopupRoot/UIMessageBox/mBtnOk").GetComponent<EventTriggerListener>();
		int doubles = 0, longs = 0;
		ok.onDoubleClick = g => doubles++;
		ok.onLongPressed = g => longs++;
		// Two downs with no wait count as one double click; the down after 0.5 seconds is outside
		// 0.4 seconds and adds none.
		Run("down mBtnOk");
		Run("down mBtnOk");
		Run("wait 0.5");
		Run("down mBtnOk");
		Assert.Equal(1, doubles);
		// No long press 0.9 seconds after the last down; two have fired by 1.2 seconds.
		Run("wait 0.9");
		Assert.Equal(0, longs);
		Run("wait 0.3");
		Assert.Equal(2, longs);
		AudioSource effect = GameSystem.Instance.gameObject.GetComponents<AudioSource>()[1];
		// Audio is stopped first, so the playing effect comes from the release, which also clicks
		// OK.
		AudioManager.Instance.StopAudio();
		Run("up mBtnOk");
		Assert.True(effect.isPlaying);
		Assert.Equal(new[] { "Ok" }, got);
		// No further long presses fire after the release.
		Run("wait 1");
		Assert.Equal(2, longs);
	}
}
