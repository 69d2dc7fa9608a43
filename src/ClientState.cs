using UnityEngine;
/// <summary>
/// 客户端的当前状态
/// </summary>
public enum ClientState
{
    /// <summary>
    /// 客户端初始化
    /// </summary>
    ClientStateInit = 0,
    /// <summary>
    /// 登录Server
    /// </summary>
    ClientStateLogin,
    /// <summary>
    /// 加载数据
    /// </summary>
    ClientStateLoadData,
    /// <summary>
    /// 正在游戏
    /// </summary>
    ClientStateGaming,
}
