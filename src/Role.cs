using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗中的角色
/// </summary>
public class Role
{
    public int EId;
    public RoleBase mRoleBase = new RoleBase();
    public int HP;
    public int MaxHP;
    public List<int> mBuffIds = new List<int>();   //生效中的buff id
    public Vector3 mPosition;

    /// <summary>
    /// 位置消息移动角色，其他消息不处理
    /// </summary>
    public bool HandleMessage(Telegram tel)
    {
        PositionData pos = tel.mAddi as PositionData;
        if (pos == null)
        {
            return false;
        }
        // Takes x and y from the message but keeps the current z, which is the scene depth.
        mPosition = new Vector3(pos.posX, pos.posY, mPosition.z);
        return true;
    }
}
