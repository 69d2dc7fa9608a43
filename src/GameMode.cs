/// <summary>
/// 游戏模式，-1 场景（大厅）即此模式
/// </summary>
public class GameMode
{
    public GameScene mGameScene;
}
