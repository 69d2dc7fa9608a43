/// <summary>
/// Picks the UI root a window is placed under: its name plus "Root".
/// </summary>
public enum WindowType
{
    Fixed = 0,
    Normal,
    Popup,
}
