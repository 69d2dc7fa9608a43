using UnityEngine;

/// <summary>
/// 颜色随比例渐变的进度条（血条、加载条）
/// </summary>
public class ProgressWithGradient : ProgressSample
{
    public Color mEmptyColor = Color.red;
    public Color mFullColor = Color.green;

    public override void SetValue(float value)
    {
        base.SetValue(value);
        // Runs after base.SetValue, so it blends by the clamped 0..1 fill.
        mFill.color = Color.Lerp(mEmptyColor, mFullColor, mFill.fillAmount);
    }
}
