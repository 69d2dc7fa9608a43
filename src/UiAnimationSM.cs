/*
 * Plays an Animator state on the window that set OnUiAnimationComplete, then calls that delegate
 * back either at once or when the state exits.
 */
using UnityEngine;

/// <summary>
/// 界面动画状态机：播放指定状态，播完通知界面
/// </summary>
public class UiAnimationSM : StateMachineBehaviour
{
    public delegate void AnimationComplete(bool isStart);
    public AnimationComplete OnUiAnimationComplete;

    private bool mIsStart;
    private bool mWaiting;

    /// <summary>
    /// 通知对象就是挂着这个动画机的界面
    /// </summary>
    public void PlayAnimation(string name, bool isStart, bool immediately)
    {
        // The delegate must be an instance method of a MonoBehaviour that carries the Animator.
        MonoBehaviour ui = (MonoBehaviour)OnUiAnimationComplete.Target;
        mIsStart = isStart;
        mWaiting = !immediately;
        ui.GetComponent<Animator>().Play(name);
        if (immediately)
        {
            OnUiAnimationComplete(isStart);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (mWaiting)
        {
            // Cleared first, so only the first exit after a waiting play reports completion.
            mWaiting = false;
            OnUiAnimationComplete(mIsStart);
        }
    }
}
