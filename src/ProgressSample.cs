using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进度条：按值在自己区间里的比例填充
/// </summary>
public class ProgressSample : MonoBehaviour
{
    public Image mFill;

    private float mMin;
    private float mMax = 1f;

    public void SetRange(float min, float max)
    {
        mMin = min;
        mMax = max;
    }

    public void SetFull()
    {
        mFill.fillAmount = 1f;
    }

    public void SetEmpty()
    {
        mFill.fillAmount = 0f;
    }

    public virtual void SetValue(float value)
    {
        // Example: range 10..110 and value 60 fill half; values outside the range clamp to 0 or 1.
        mFill.fillAmount = Mathf.Clamp01((value - mMin) / (mMax - mMin));
    }
}
