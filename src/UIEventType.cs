public enum UIEventType
{
    /// <summary>
    /// Show is 0, so a new UIEvent defaults to Show.
    /// </summary>
    Show = 0,
    Hide,
}
