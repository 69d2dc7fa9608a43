/*
 * Opens the settings window before every test through the constructor, since xUnit builds a new
 * instance per test. Checks the music and sound switches, the about, story and phone panels, the
 * order in which the touch area closes them, and gift-code redemption. Switch state is read from
 * Global flags and from the AudioSource components on the GameSystem object.
 */
using UnityEngine;
using Xunit;

public class SettingTests : GameTest
{
	public SettingTests()
	{
		Run("call FunctionUtility.OpenUISetting");
	}

	// AudioManager's sources: the background music, then the effects.
	private static AudioSource[] Sources()
	{
		return GameSystem.Instance.gameObject.GetComponents<AudioSource>();
	}

	[Fact]
	public void TheMusicButtonStopsAndRestartsTheBackgroundMusic()
	{
		Assert.True(Sources()[0].isPlaying);
		Run("click UISetting/m_MusicBtn");
		Assert.False(Global.BGMSwitch);
		Assert.False(Sources()[0].isPlaying);
		Assert.Contains("m_MusicOff", Screen());
		Assert.DoesNotContain("m_MusicOn", Screen());

		Run("click UISetting/m_MusicBtn");
		Assert.True(Global.BGMSwitch);
		Assert.True(Sources()[0].isPlaying);
		Assert.Contains("m_MusicOn", Screen());
		Assert.DoesNotContain("m_MusicOff", Screen());
	}

	[Fact]
	public void TheSoundButtonSilencesTheEffects()
	{
		// The About button is clicked only to make a click effect play: while sound is off the
		// effect source stays silent, once back on it plays.
		Run("click UISetting/m_SoundBtn");
		Assert.False(Global.AudioSwith);
		Assert.False(Sources()[1].isPlaying);
		Assert.Contains("m_SoundOff", Screen());
		Run("click UISetting/m_AboutBtn");
		Assert.False(Sources()[1].isPlaying);

		Run("click UISetting/m_SoundBtn");
		Assert.True(Global.AudioSwith);
		Assert.Contains("m_SoundOn", Screen());
		Run("click UISetting/m_AboutBtn");
		Assert.True(Sources()[1].isPlaying);
	}

	[Fact]
	public void AboutStoryAndTelOpenAndTheTouchAreaClosesThemInOrder()
	{
		Assert.DoesNotContain("m_AboutText", Screen());
		Run("click UISetting/m_AboutBtn");
		Assert.Contains("发行商：" + Global.Company, Screen());
		Assert.Contains("版本号：1.0", Screen());

		// The story text is scrolled to 500 first, so the check below shows that opening the story
		// resets it to zero.
		Object.FindObjectOfType<UISetting>().m_IntroRectTr.anchoredPosition = new Vector2(0, 500);
		Run("click UISetting/m_IntroBtn");
		Assert.Contains("m_IntroductionText text=\"五百年前", Screen());
		Assert.Equal(Vector2.zero, Object.FindObjectOfType<UISetting>().m_IntroRectTr.anchoredPosition);

		Run("click UISetting/m_TelBtn");
		Assert.Contains("m_TelPanelBlock", Screen());
		// The phone panel closes through its own block, not through m_Touch.
		Run("click m_TelPanel/m_TelPanelBlock");
		Assert.DoesNotContain("m_TelPanel", Screen());

		// Each touch closes the topmost panel: the about text first, then the story, then the
		// settings window itself.
		Run("click UISetting/m_Touch");
		Assert.DoesNotContain("m_AboutText", Screen());
		Assert.Contains("m_IntroductionText", Screen());
		Run("click UISetting/m_Touch");
		Assert.DoesNotContain("m_IntroductionText", Screen());
		Assert.Contains("UISetting", Screen());
		Run("click UISetting/m_Touch");
		Assert.DoesNotContain("UISetting", Screen());
	}

	[Fact]
	public void TheTelButtonFollowsTheSdkSwitch()
	{
		Assert.Contains("m_TelBtn", Screen());
		Run("click UISetting/m_Touch");
		// The switch is restored right after opening, so the missing button shows it is read when
		// the window opens; restoring it also keeps it on for other tests.
		Global.isTELShow = false;
		Run("call FunctionUtility.OpenUISetting");
		Global.isTELShow = true;
		Assert.DoesNotContain("m_TelBtn", Screen());
	}

	[Fact]
	public void AValidCodeGrantsItsRewardOnce()
	{
		Redeem("XHYX2024");
		string screen = Screen();
		Assert.Contains("钻石 x20", screen);
		Assert.Contains("铜钱 x10000", screen);
		// The rewards are listed and the input is cleared.
		Assert.Contains("m_ECodeEdit input=\"\"", screen);
		Assert.Equal(20, Player.Diamond);
		Assert.Equal(10000, Player.Gold);
		Assert.Equal(2, Player.mBackPack.mItems.Find(i => i.EditId == 2001).Number);
		// After Load the used code's id 1 is still in obsoleteList, so a second use is refused and
		// grants no diamonds.
		Run("call PlayerSelf.Instance.Load");
		Assert.Contains(1, Player.userECode.obsoleteList);

		Redeem("XHYX2024");
		Assert.Contains("该兑换码已被使用，请重新输入", Screen());
		Assert.Equal(20, Player.Diamond);
	}

	[Fact]
	public void EmptyUnknownAndExpiredCodesAreRefused()
	{
		// The code editor is not on screen until a redemption opens it.
		Assert.DoesNotContain("m_ECodeEdit", Screen());
		// A whitespace-only code is refused as empty.
		Redeem("   ");
		Assert.Contains("兑换码不能为空", Screen());
		Redeem("NOPE");
		Assert.Contains("兑换码无效，请重新输入", Screen());
		// An unknown code keeps the input, an expired one clears it; neither grants anything or
		// marks a code used.
		Assert.Contains("m_ECodeEdit input=\"NOPE\"", Screen());
		Redeem("KAIFU2016");
		Assert.Contains("该兑换码已过期，请重新输入", Screen());
		Assert.Contains("m_ECodeEdit input=\"\"", Screen());
		Assert.Equal(0, Player.Diamond);
		Assert.Empty(Player.userECode.obsoleteList);
		// The block closes the code panel.
		Run("click UISetting/m_ECodePanel/m_ECodeBlock");
		Assert.DoesNotContain("m_ECodeEdit", Screen());
	}
}
