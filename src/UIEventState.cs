public enum UIEventState
{
    /// <summary>
    /// Ready is 0, the default of a new UIEvent.
    /// </summary>
    Ready = 0,
    Process,
    End,
}
