/// <summary>
/// 充值活动，顺序与 UIRechargeActivity 的列表一致
/// </summary>
public enum RActivityType
{
    JueXing = 0,
    BuffGift,
    EquipGift,
}
