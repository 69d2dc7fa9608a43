public enum ItemQuality
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid quality.
    /// </summary>
    White = 1,
    Green,
    Blue,
    Purple,
}
