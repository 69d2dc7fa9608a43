/// <summary>
/// Stage list of one FBType, the given stage marked.
/// </summary>
public class UIActFbSel : UIFBSelect
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowId = WindowID.WindowID_ActFbSel;
    }

    public void InitData(FBType type, int fbId)
    {
        ShowStages(DataCache.GetAllFubenIdByType(type), fbId);
    }
}
