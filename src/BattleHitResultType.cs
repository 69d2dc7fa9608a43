/// <summary>
/// Members are numbered by position from None = 0, so reordering renumbers them.
/// </summary>
public enum BattleHitResultType
{
	None,
	Normal,		//正常
	Miss,		//闪避
	Crit,		//暴击
}
