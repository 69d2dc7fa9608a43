/// <summary>
/// Holds two untyped object payloads, mData and mUiData, for passing together.
/// </summary>
public class UICallbackData {
    public object mData;
    public object mUiData;
}
