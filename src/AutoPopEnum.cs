/// <summary>
/// Seven entries with explicit values 0 to 6, Mark through FirstRecharge.
/// </summary>
public enum AutoPopEnum
{
    Mark = 0,
    Vip = 1,
    ZhaoXin = 2,
    BianNv = 3,
    ChaoZhi = 4,
    Notice = 5,
    FirstRecharge = 6,
}
