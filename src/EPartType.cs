/// <summary>
/// 装备部位
/// </summary>
public enum EPartType
{
    Weapon = 0,  //武器
    Armor,       //护甲
    Jewelry,     //饰品
}
