/// <summary>
/// 玩家一方的英雄
/// </summary>
public class Partner : Role
{
    public int HeroId;
}
