// Stand-in for the TalkingData analytics SDK: missions (stages) begun, completed, failed.
public static class TDGAMission
{
	public static void OnBegin(string missionId)
	{
		TalkingDataGA.Log("OnBegin", missionId);
	}

	public static void OnCompleted(string missionId)
	{
		TalkingDataGA.Log("OnCompleted", missionId);
	}

	public static void OnFailed(string missionId, string cause)
	{
		TalkingDataGA.Log("OnFailed", missionId, cause);
	}
}
