/// <summary>
/// 一条要显示的新手指引。
/// </summary>
public class GuideItemNew
{
    /// <summary>
    /// The guide table row whose uiName and target this guide uses.
    /// </summary>
    public DataGuideNew mData;

    public GuideItemNew(DataGuideNew data)
    {
        mData = data;
    }
}
