/*
 * Holds one battle's results: stars, deaths, time and the heroes, which GetHeros returns as the
 * live list.
 */
using System.Collections.Generic;

/// <summary>
/// 一场战斗的结果统计
/// </summary>
public class BattleStatistic
{
    public int Stars;
    public int DeadCount;
    public float BattleTime;
    public List<HeroBattleEnterData> mHeros = new List<HeroBattleEnterData>();

    public List<HeroBattleEnterData> GetHeros()
    {
        return mHeros;
    }
}
