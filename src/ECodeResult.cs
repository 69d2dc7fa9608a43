/// <summary>
/// 兑换码检查结果
/// </summary>
public enum ECodeResult
{
    Valid = 0,
    NullOrEmpty,
    NotExist,
    HasUsed,
    OverDue,
}
