/// <summary>
/// 试玩从哪个活动进入
/// </summary>
public enum ShiWanFromType
{
    None = 0,
    BianNv1,
    BianNv2,
    ZhaoXin1,
    ZhaoXin2,
}
