/// <summary>
/// Values are implicit from None = 0, so inserting members shifts later numbers.
/// </summary>
public enum BattleHitEffectType
{
	None,
	Normal,			//普通
	HitFly, 		//击飞
	HitLie,			//击倒
}
