using UnityEngine;

/// <summary>
/// 场景，角色在 mMinZ 到 mMaxZ 的纵深内活动
/// </summary>
public class GameScene : MonoBehaviour
{
    public Transform mRoleLayer;
    public float mMinZ = -2f;
    public float mMaxZ = 2f;

    void Awake()
    {
        GameSystem.Instance.mClient.mCurrentGameMode.mGameScene = this;
    }

    /// <summary>
    /// With the default -2..2 and offset 0.5, z = 3 gives 1.5.
    /// </summary>
    public float GetValidPosZ(float z, float offset)
    {
        return Mathf.Clamp(z, mMinZ + offset, mMaxZ - offset);
    }
}
