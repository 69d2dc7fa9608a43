public enum RoleCamp
{
    /// <summary>
    /// Player is 0, so a default RoleCamp means player.
    /// </summary>
    RoleCamp_Player = 0,  //玩家
    RoleCamp_PVE,         //关卡怪物
}
