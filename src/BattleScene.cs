/// <summary>
/// 战斗场景
/// </summary>
public class BattleScene : GameScene
{
    public MapConfig mMapConfig;

    /// <summary>
    /// Returns the field as it is, which is null until something assigns it.
    /// </summary>
    public MapConfig GetMapConfig()
    {
        return mMapConfig;
    }
}
