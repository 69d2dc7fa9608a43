/// <summary>
/// 新活动的弹出规则
/// </summary>
public class NewActivityAbout
{
    /// <summary>
    /// SDK 的 buff 显示开关打开时弹出升级 buff 礼包
    /// </summary>
    public static void ShowSpecialGift()
    {
        if (Global.NewPopDlgSwitch)
        {
            FunctionUtility.OpenUIBuff();
        }
    }
}
