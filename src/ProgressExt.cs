/// <summary>
/// 经验条
/// </summary>
public class ProgressExt : ProgressSample
{
    public void UpdateValue(float value)
    {
        SetValue(value);
    }

    public void SetInitData(float max, float cur)
    {
        // Example: max 200 and cur 50 fill a quarter.
        SetRange(0f, max);
        SetValue(cur);
    }
}
