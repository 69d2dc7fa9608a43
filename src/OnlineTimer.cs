using UnityEngine;

/// <summary>
/// 在线礼包倒计时，按真实时间计，游戏暂停时也走。
/// </summary>
public class OnlineTimer : MonoBehaviour
{
    public static OnlineTimer instance;
    private float mEndTime;

    void Awake()
    {
        instance = this;
    }

    public void Ready(float seconds)
    {
        // realtimeSinceStartup ignores Time.timeScale.
        mEndTime = Time.realtimeSinceStartup + seconds;
    }

    public void Stop()
    {
        // After Stop, getTime returns 0.
        mEndTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 剩余的整秒数，不足一秒按一秒算。
    /// </summary>
    public int getTime()
    {
        // Example: 90.2 s left gives 91; a passed end gives 0, never a negative number.
        return Mathf.Max(0, Mathf.CeilToInt(mEndTime - Time.realtimeSinceStartup));
    }
}
