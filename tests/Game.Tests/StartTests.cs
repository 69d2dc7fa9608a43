/*
 * Checks the state right after start-up: logged in, in GameMode, the online-time countdown shown
 * and hero 1001 as the only partner.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TheGameStartsThroughLoadingIntoTheLobby()
	{
		Assert.True(Global.isLogin);
		Assert.IsType<GameMode>(GameSystem.Instance.mClient.mCurrentGameMode);
		string screen = Screen();
		Assert.Contains("UIOnlineSumTime", screen);
		Assert.Contains("timeCountdown text=\"<color=#00ff00ff>00:5", screen);
		Assert.Equal(1001, Player.mPartners.Single().HeroId);
	}
}
