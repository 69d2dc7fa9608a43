/// <summary>
/// 主角，出战的第一个英雄
/// </summary>
public class MainRole : Partner
{
}
