// Stand-in for the TalkingData analytics SDK: the player's account.
public class TDGAAccount
{
	readonly string m_AccountId;

	TDGAAccount(string accountId)
	{
		m_AccountId = accountId;
	}

	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Log("SetAccount", accountId);
		return new TDGAAccount(accountId);
	}

	public void SetLevel(int level)
	{
		TalkingDataGA.Log("SetLevel", m_AccountId, level);
	}
}
