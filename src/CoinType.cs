public enum CoinType
{
    /// <summary>
    /// Gold is 0, so an unassigned CoinType reads as Gold.
    /// </summary>
    Gold = 0,  //金币
    Diamond = 1,  //钻石
}
