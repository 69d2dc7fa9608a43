/// <summary>
/// 物品大类，即 DataProps 的 type
/// </summary>
public enum ItemBigType
{
    CaiLiao = 1,  //材料，子类型见 CaiLiaoSmallType
}
