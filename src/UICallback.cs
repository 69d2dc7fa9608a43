/// <summary>
/// Stored in UIEvent.m_Callback for a queued show or hide.
/// </summary>
public delegate void UICallback(UICallbackData data);
