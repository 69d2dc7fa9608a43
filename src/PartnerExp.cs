/*
 * Thin wrapper that forwards range, value and initial data for a partner's experience bar to its
 * ProgressExt.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartnerExp : MonoBehaviour
{
    public ProgressExt mProgress;

    public void SetRange(int min, int max)
    {
        mProgress.SetRange(min, max);
    }

    public void SetValue(int value, bool immediately)
    {
        mProgress.UpdateValue(value);
    }

    public void SetInitData(int max, int cur)
    {
        mProgress.SetInitData(max, cur);
    }
}
