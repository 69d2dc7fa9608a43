using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Plays drama lines one per tap, then hides, which runs the caller's callback.
/// </summary>
public class UIDrama : UIWindow
{
    public Button m_NextBtn;
    public Button m_CloseBtn;
    public Text m_Content;

    private List<DataDrama> m_Lines;
    private int m_Index;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Drama;
        windowType = WindowType.Popup;

        m_NextBtn.onClick.AddListener(ShowNext);
        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    /// <summary>
    /// lines must not be null; an empty list hides the window at once.
    /// </summary>
    public void StartDrama(List<DataDrama> lines)
    {
        m_Lines = lines;
        m_Index = 0;
        ShowNext();
    }

    private void ShowNext()
    {
        // A tap past the last line hides the window.
        if (m_Index >= m_Lines.Count)
        {
            DoHideUI();
            return;
        }
        // Post-increment shows line m_Index, then advances to the next.
        m_Content.text = m_Lines[m_Index++].content;
    }
}
