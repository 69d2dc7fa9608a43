/// <summary>
/// UIManager 队列里的一次界面显示或隐藏
/// </summary>
public class UIEvent
{
    public UIEventType m_EventType;
    public WindowID m_Id;
    public object m_Data;
    public UICallback m_Callback;
    /// <summary>
    /// Ready, Process and End mark the event's progress through the queue.
    /// </summary>
    public UIEventState m_EventState;
}
