using UnityEngine;

/// <summary>
/// 地图配置：背景移动、地面层和特效层
/// </summary>
public class MapConfig : MonoBehaviour
{
    public BgMove bgmove;
    public Transform mGround;
    public Transform mEffectLayer;

    /// <summary>
    /// Plain getters for the layers assigned in the inspector; null if unassigned.
    /// </summary>
    public Transform GetGround()
    {
        return mGround;
    }

    public Transform GetEffectLayer()
    {
        return mEffectLayer;
    }
}
