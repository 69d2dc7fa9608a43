// Stand-in for the TalkingData analytics SDK: each call writes one line "TalkingData <call> <arguments>".
using System;
using System.Collections.Generic;
using System.Linq;

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
		Log("OnStart", appId, channelId);
	}

	public static void OnEnd()
	{
		Log("OnEnd");
	}

	/// <summary>A fixed id for this machine.</summary>
	public static string GetDeviceId()
	{
		return Environment.MachineName;
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		Log("OnEvent", actionId, string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
	}

	internal static void Log(string call, params object[] args)
	{
		UnityEngine.Debug.Log("TalkingData " + call + string.Concat(args.Select(a => " " + a)));
	}
}
