using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh as the host does (a new player, nothing saved), waits until the
/// lobby is reached, then drives it with the host's own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerLoop.Reset();
		Program.Start();
		Run("wait 3");
	}

	public void Dispose()
	{
		UnityPlayerNativeActivity.PaySucceedsForTest = false;
		PlayerLoop.Reset();
	}

	protected static string Run(string line)
	{
		return Program.Run(line);
	}

	/// <summary>What the game, the SDK and TalkingData log while the action runs.</summary>
	protected static string Logged(Action action)
	{
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetError(err);
		}
		return log.ToString();
	}

	protected static string Logged(string line)
	{
		return Logged(() => Run(line));
	}

	/// <summary>Redeems a code in the settings window, as a player gets diamonds without paying.</summary>
	protected static void Redeem(string code)
	{
		Run("call FunctionUtility.OpenUISetting");
		Run("click UISetting/m_EcodeBtn");
		Run("type UISetting/m_ECodePanel/m_ECodeEdit " + code);
		Run("click UISetting/m_ECodePanel/m_ECodeConfirmBtn");
	}

	protected static string Screen()
	{
		return Program.Run("screen");
	}

	protected static PlayerSelf Player
	{
		get { return PlayerSelf.Instance; }
	}
}
