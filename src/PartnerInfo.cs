using System.Collections.Generic;

/// <summary>
/// 玩家拥有的一个英雄：等级和已有装备
/// </summary>
public class PartnerInfo
{
    public int HeroId;
    public int Level = 1;
    /// <summary>
    /// Equipment ids; CheckHasTargetEquip searches this list linearly.
    /// </summary>
    public List<int> mEquips = new List<int>();

    public PartnerInfo(int heroId)
    {
        HeroId = heroId;
    }

    public bool CheckHasTargetEquip(int equipId)
    {
        return mEquips.Contains(equipId);
    }
}
