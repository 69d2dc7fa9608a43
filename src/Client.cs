/// <summary>
/// 客户端：当前游戏模式和角色
/// </summary>
public class Client
{
    public RoleManager mRoleManager;
    public GameMode mCurrentGameMode;
    public ShiWanFromType LastShiWanFrom;

    /// <summary>
    /// 进入场景，-1 为大厅，其余为副本id
    /// </summary>
    public void EnterGameScene(int sceneId)
    {
        // A fresh RoleManager is made before the mode because BattleMode's constructor adds its
        // heroes to this one.
        mRoleManager = new RoleManager();
        // -1 gives a plain GameMode with no heroes.
        if (sceneId == -1)
        {
            mCurrentGameMode = new GameMode();
        }
        else
        {
            mCurrentGameMode = new BattleMode(sceneId);
        }
    }
}
