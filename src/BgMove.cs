using UnityEngine;

/// <summary>
/// 战斗背景移动
/// </summary>
public class BgMove : MonoBehaviour
{
}
