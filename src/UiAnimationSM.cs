using UnityEngine;
using System.Collections;

/// <summary>
/// 界面动画状态机：播放指定状态，播完通知界面
/// </summary>
public class UiAnimationSM : StateMachineBehaviour
{
    public delegate void AnimationComplete(bool isStart);
    public AnimationComplete OnUiAnimationComplete;

    /// <summary>
    /// 通知对象就是挂着这个动画机的界面，由它跑等待结束的协程
    /// </summary>
    public void PlayAnimation(string name, bool isStart, bool immediately)
    {
        MonoBehaviour ui = (MonoBehaviour)OnUiAnimationComplete.Target;
        ui.GetComponent<Animator>().Play(name);
        if (immediately)
        {
            OnUiAnimationComplete(isStart);
        }
        else
        {
            ui.StartCoroutine(WaitAnimationEnd(isStart));
        }
    }

    private IEnumerator WaitAnimationEnd(bool isStart)
    {
        // 替身的动画机没有片段，状态在下一帧结束
        yield return null;
        OnUiAnimationComplete(isStart);
    }
}
