/*
 * Battle tests drive the game through command strings passed to the base class's Run, then check
 * component fields, the text returned by Screen and the state of the game's singletons. Most tests
 * first enter a stage with Fight, which changes to BattleScene through the Loading scene and then
 * waits, so the battle mode, roles and map objects exist before the assertions. The others use the
 * load command on a single name and call its methods, with no stage entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BattleTests : GameTest
{
	/// <summary>
	/// Uses the same ChangeScene call the first test makes by hand; there, stage 30001 still showed
	/// no BattleScene after a wait of 1 and showed it after 1.5 more, so a wait of 3 leaves room
	/// for the stage to open.
	/// </summary>
	static void Fight(int fbId)
	{
		Run("call ToolUtility.ChangeScene " + fbId + " BattleScene Loading");
		Run("wait 3");
	}

	static bool Cached(string path)
	{
		// Reaches the private mObjMap of BattleResMgr by reflection, so renaming that field or
		// changing its type makes GetField or the cast fail here; the key is the resource path
		// exactly as the tests pass it.
		FieldInfo map = typeof(BattleResMgr).GetField("mObjMap", BindingFlags.NonPublic | BindingFlags.Instance);
		return ((Dictionary<string, GameObject>)map.GetValue(BattleResMgr.Instance)).ContainsKey(path);
	}

	static string Count(string time)
	{
		// The time goes through the command string as text, such as "109.9", and the label
		// returned is that of the first CountDown found, so the test expects only one.
		Run("call CountDown.Display " + time);
		return Object.FindObjectOfType<CountDown>().mTime.text;
	}

	[Fact]
	public void TheLoadingScreenShowsATipAndOpensTheStageOnceItsAssetsAreLoaded()
	{
		Run("call ToolUtility.ChangeScene 30001 BattleScene Loading");
		Run("wait 1");
		Loading loading = Object.FindObjectOfType<Loading>();
		// The tip is wrapped in quotes before the search, so it must match a whole quoted entry of
		// the raw Data/DataTips text, not just part of one.
		Assert.Contains("\"" + loading.mTipText.text + "\"", Resources.Load<TextAsset>("Data/DataTips").text);
		Assert.Equal(new[] { 5001, 5002, 5004 }, ResLoadForSingleScene.Instance.monsterList);
		Assert.Equal(9, ResLoadForSingleScene.Instance.GetPreListCount());
		// The bar is already full after one wait, yet the next assertion finds no BattleScene: the
		// scene opens some time after the progress reaches 1.
		Assert.Equal(1f, loading.mProgress.mFill.fillAmount);
		Assert.DoesNotContain("BattleScene", Screen());
		Run("wait 1.5");
		string screen = Screen();
		// The newlines on both sides make this match a whole line of the screen text, not a longer
		// name that contains it.
		Assert.Contains("\nBattleScene\n", screen);
		Assert.DoesNotContain("\nLoading\n", screen);
	}

	[Fact]
	public void LeavingAStageReleasesItsAssetsAndAnUnknownStageStaysLoading()
	{
		Fight(30001);
		Assert.True(Cached("Perfabs/Characters/monster_5004"));
		Run("call ToolUtility.ChangeScene -1 Lobby Loading");
		Run("wait 1");
		Assert.False(Cached("Perfabs/Characters/monster_5004"));
		// Checked after the same single wait as the first test, whose bar was already full; here
		// it must still be between 0.4 and 0.6.
		Assert.InRange(Object.FindObjectOfType<Loading>().mProgress.mFill.fillAmount, 0.4f, 0.6f);
		Run("wait 2");
		Run("call ToolUtility.ChangeScene 99999 BattleScene Loading");
		Run("wait 4");
		string screen = Screen();
		Assert.Contains("\nLoading\n", screen);
		Assert.DoesNotContain("BattleScene", screen);
	}

	[Fact]
	public void TheBattleModeFieldsOnePartnerPerHeroAndMovesThemByTelegram()
	{
		// Partner 1002 is added and levelled before the fight, so the fight fields 1001 then 1002,
		// with 1001 as both main role and controlled partner.
		Player.AddPartner(1002);
		Player.GetPartnerInfo(1002).Level = 5;
		Fight(10101);
		List<Partner> partners = GameSystem.Instance.mClient.mRoleManager.mPartners;
		Assert.Equal(new[] { 1001, 1002 }, partners.Select(p => p.HeroId));
		Assert.Equal(5, partners[1].mRoleBase.Level);
		Assert.Same(partners[0], RoleUtility.GetMainRole());
		Assert.Same(partners[0], RoleUtility.GetCurControlPartner());
		Assert.False(RoleUtility.IsCurControlPartner(partners[1]));
		Assert.Same(partners[1], RoleUtility.GetTargetPartner(1002));
		Assert.Equal(5, RoleUtility.GetPartnersMaxLevel());
		// The message with PositionData must move partner 1002 to (3, 4); the positions are only
		// checked after the second call, so a message with null data must leave that position as
		// it is.
		FSMMsgDispatcher.Instance.DispatchMessage(1, 2, 0, new PositionData { posX = 3, posY = 4 });
		FSMMsgDispatcher.Instance.DispatchMessage(1, 2, 0, null);
		Assert.Equal(3f, partners[1].mPosition.x);
		Assert.Equal(4f, partners[1].mPosition.y);
	}

	[Fact]
	public void TheBattleHelpersAnswerFromTheBattleScene()
	{
		// Asked before any fight, the helpers must give null and false instead of failing when
		// there is no battle scene.
		Assert.Null(ToolUtility.GetGroundTrs());
		Assert.False(ToolUtility.CheckInTargetFB(10101));
		Fight(10101);
		Assert.Same(GameObject.Find("BattleScene/mMapConfig/mGround").transform, ToolUtility.GetGroundTrs());
		Assert.Same(GameObject.Find("BattleScene/mMapConfig/mEffectLayer").transform, ToolUtility.GetEffectLayerTrs());
		Assert.Same(GameObject.Find("BattleScene/mMapConfig/bgmove").GetComponent<BgMove>(), ToolUtility.getBgmove());
		Assert.Equal(1.5f, ToolUtility.GetValidPosZ(5f, 0.5f));
		Assert.Equal(10101, ToolUtility.GetBattleMode().mSceneId);
		Assert.True(ToolUtility.CheckInTargetFB(10101));
		Assert.False(ToolUtility.CheckInTargetFB(10102));
		Assert.False(ToolUtility.CheckFbIsPassed(10101));
		// Writing a Passed item straight into fbManager's dictionary is enough to flip
		// CheckFbIsPassed, so the helper reads that state.
		Player.fbManager.mFubenItems[10101] = new FubenManagerNew.FubenItem { state = FubenManagerNew.FBState.Passed };
		Assert.True(ToolUtility.CheckFbIsPassed(10101));
	}

	[Fact]
	public void TheCountDownColoursByTheStageLimit()
	{
		Fight(10102);
		Run("load CountDown");
		Assert.Equal("00:00", Object.FindObjectOfType<CountDown>().mTime.text);
		// The text is floored to whole seconds: 109.9 shows 01:49 in 01ff25, 110 and 120 show in
		// ffa200, and 120.5 turns fe0000 while still showing 02:00.
		Assert.Equal("<color=#01ff25ff>01:49</color>", Count("109.9"));
		Assert.Equal("<color=#ffa200ff>01:50</color>", Count("110"));
		Assert.Equal("<color=#ffa200ff>02:00</color>", Count("120"));
		Assert.Equal("<color=#fe0000ff>02:00</color>", Count("120.5"));
		// After Init 60, a time of 55 lands in the ffa200 band.
		Run("call CountDown.Init 60");
		Assert.Equal("<color=#ffa200ff>00:55</color>", Count("55"));
	}

	[Fact]
	public void TheComboCountShowsAndFades()
	{
		Run("load Combe");
		Run("call Combe.Display 12");
		Combe combe = Object.FindObjectOfType<Combe>();
		CanvasGroup group = combe.GetComponent<CanvasGroup>();
		Assert.Equal("12", combe.mCount.text);
		Run("call Combe.FadeIn false");
		// The expected values follow alpha + (1 - alpha) × 0.2 from 0: 0.2 at once, then 0.36 and
		// 0.488 after each wait 0, compared to three places; passing true jumps straight to the
		// end, 0 for FadeOut and 1 for FadeIn.
		Assert.Equal(0.2, group.alpha, 3);
		Run("wait 0");
		Assert.Equal(0.36, group.alpha, 3);
		Run("wait 0");
		Assert.Equal(0.488, group.alpha, 3);
		Run("call Combe.FadeOut true");
		Assert.Equal(0f, group.alpha);
		Run("call Combe.FadeIn true");
		Assert.Equal(1f, group.alpha);
	}

	[Fact]
	public void ThePartnerHeadShowsLevelHpEnergyBuffsAndVip()
	{
		Player.GetPartnerInfo(1001).Level = 3;
		Fight(10101);
		Run("load PartnerHeadPanel");
		PartnerHeadPanel head = Object.FindObjectOfType<PartnerHeadPanel>();
		MainRole main = RoleUtility.GetMainRole();
		// Two buff ids are added, yet mBuffDisplay must end with a single child showing buff_atk,
		// so only one of them gets an icon.
		main.mBuffIds.AddRange(new[] { 1, 4 });
		head.SetBaseInfo(main);
		head.DisplayBuff(main);
		Run("call PartnerHeadPanel.SetHpRange 1200");
		Run("call PartnerHeadPanel.SetHpValue 300");
		Run("call PartnerHeadPanel.SetEnergyRange 90");
		Run("call PartnerHeadPanel.SetEnergy 45");
		Run("call PartnerHeadPanel.ShowVipTip false");
		string screen = Screen();
		Assert.Contains("mLevelText text=\"3\"", screen);
		Assert.Contains("mHpValueLeft text=\"300\"", screen);
		Assert.Contains("mHpValueTotal text=\"/1200\"", screen);
		Assert.Contains("buff_atk sprite=buff_atk", screen);
		Assert.Equal(1, head.mBuffDisplay.transform.childCount);
		Assert.DoesNotContain("mVipTip", screen);
		Assert.DoesNotContain("mFightPoint", screen);
		// 300 of 1200 gives 0.25; the energy of 45 out of 90 spread over three bars of 30 each
		// fills the first, half the second and none of the third.
		Assert.Equal(0.25f, head.mHpProgress.mFill.fillAmount);
		Assert.Equal(new[] { 1f, 0.5f, 0f }, head.mEnergys.Select(e => e.mFill.fillAmount));
	}

	[Fact]
	public void ThePartnerExpBarPassesRangeAndValueOn()
	{
		Run("load PartnerExp");
		Run("call PartnerExp.SetRange 100 200");
		Run("call PartnerExp.SetValue 150 true");
		ProgressExt bar = Object.FindObjectOfType<PartnerExp>().mProgress;
		// 150 lies halfway from 100 to 200, so 0.5; after SetInitData 200 50 the fill of 0.25
		// matches 50 out of 200.
		Assert.Equal(0.5f, bar.mFill.fillAmount);
		Run("call PartnerExp.SetInitData 200 50");
		Assert.Equal(0.25f, bar.mFill.fillAmount);
	}

	[Fact]
	public void TheEffectTipShowsOneIconThatFadesAndRemovesItself()
	{
		Run("load EffectTip");
		Run("call EffectTip.Display buff_atk");
		Run("call EffectTip.Display buff_cd");
		Transform tip = EffectTip.Instance.transform;
		// The second Display replaces the first icon rather than stacking, so the single child
		// carries buff_cd, sits at y 120, is about half faded after 1.2 and is removed by 2.2.
		Assert.Equal(1, tip.childCount);
		EffectTipItem item = tip.GetChild(0).GetComponent<EffectTipItem>();
		Assert.Equal("buff_cd", item.mImage2.sprite.name);
		Assert.Equal(120f, item.GetComponent<RectTransform>().anchoredPosition.y);
		Run("wait 1.2");
		Assert.InRange(item.mImage1.GetComponent<CanvasRenderer>().GetAlpha(), 0.4f, 0.6f);
		Run("wait 1");
		Assert.Equal(0, tip.childCount);
	}

	[Fact]
	public void DelayActiveShowsItsObjectAfterTheDelay()
	{
		Run("load DelayActive");
		GameObject obj = Object.FindObjectOfType<DelayActive>().obj;
		// Still off after 2.8 and on by 3.1, so the delay falls between those two times.
		Run("wait 2.8");
		Assert.False(obj.activeSelf);
		Run("wait 0.3");
		Assert.True(obj.activeSelf);
	}

	[Fact]
	public void FightFailedPaysTheShortfallAndRevives()
	{
		Fight(10101);
		MainRole main = RoleUtility.GetMainRole();
		main.HP = 1;
		Run("load FightFailed");
		Run("call FightFailed.Display");
		string screen = Screen();
		// With HP 1 and no diamonds the panel asks for 20, shows 0 owned and hides the revive
		// button; the first recharge click does not pay, so HP 1 and the panel remain until
		// PaySucceedsForTest is set, after which the click heals to MaxHP, leaves 0 diamonds and
		// closes the panel.
		Assert.Contains("mNeed text=\"20\"", screen);
		Assert.Contains("mCurHave text=\"0\"", screen);
		Assert.DoesNotContain("mReviveBtn", screen);
		Run("click FightFailed/mRechargeBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, main.HP);
		Assert.Contains("FightFailed", Screen());
		UnityPlayerNativeActivity.PaySucceedsForTest = true;
		Run("click FightFailed/mRechargeBtn");
		Assert.Equal(0, Player.Diamond);
		Assert.Equal(main.MaxHP, main.HP);
		Assert.DoesNotContain("FightFailed", Screen());
	}

	[Fact]
	public void FightFailedRevivesWithDiamondsAndExitsToTheLobby()
	{
		Fight(10101);
		MainRole main = RoleUtility.GetMainRole();
		main.HP = 1;
		Run("load FightFailed");
		Run("call FightFailed.Display");
		// Reviving through GameBrain while the panel is up must leave HP at 1; only the panel's
		// own button revives.
		Run("call GameBrain.Instance.Revive");
		Assert.Equal(1, main.HP);
		Player.Diamond = 25;
		Run("call DelegateEventHandle.ResUpdateNotify");
		Assert.Contains("mCurHave text=\"25\"", Screen());
		Time.timeScale = 0;
		// timeScale is set to 0 first, so the click must restore it to 1 while it spends 20 of the
		// 25 diamonds and heals to MaxHP.
		Run("click FightFailed/mReviveBtn");
		Assert.Equal(5, Player.Diamond);
		Assert.Equal(main.MaxHP, main.HP);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("FightFailed", Screen());
		Run("load FightFailed");
		Run("click FightFailed/mExitBtn");
		Run("wait 3");
		// Assert.IsType needs exactly GameMode, not a subclass; both mExitBtn and
		// FailedWithoutTime's mConfirm must lead there within three waits.
		Assert.IsType<GameMode>(GameSystem.Instance.mClient.mCurrentGameMode);
		Fight(10101);
		Run("load FailedWithoutTime");
		Run("click FailedWithoutTime/mConfirm");
		Run("wait 3");
		Assert.IsType<GameMode>(GameSystem.Instance.mClient.mCurrentGameMode);
	}

	[Fact]
	public void PauseMenuContinuesOrGivesUpToTheLobby()
	{
		Fight(10101);
		AudioSource bgm = GameSystem.Instance.GetComponent<AudioSource>();
		// The test pauses time and music itself, so mContinue must undo both: timeScale back to 1
		// and the AudioSource playing again.
		ToolUtility.Pause();
		bgm.Pause();
		Run("load PauseMenu");
		Run("click PauseMenu/mContinue");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(bgm.isPlaying);
		Assert.DoesNotContain("PauseMenu", Screen());
		ToolUtility.Pause();
		Run("load PauseMenu");
		// The text logged by the give-up click must hold the TalkingData failure line for stage
		// 10101 before the return to GameMode is checked.
		Assert.Contains("TalkingData OnFailed 10101 放弃", Logged("click PauseMenu/mEixtToMenu"));
		Run("wait 3");
		Assert.IsType<GameMode>(GameSystem.Instance.mClient.mCurrentGameMode);
	}
}
