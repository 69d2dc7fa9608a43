using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sign-in reward of one day (first week's table row).
/// </summary>
public class UIMarkPop : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Title;
    public Image m_Icon;
    public Text m_Name;
    public Text m_Num;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_MarkGain;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void Display(int day)
    {
        DataSign sign = DataCache.Get7DayItemById(day, true);
        // day is used unchanged, e.g. 3 gives "第3天签到奖励", and is also the table key.
        m_Title.text = string.Format("第{0}天签到奖励", day);
        m_Icon.sprite = BattleResMgr.Instance.GetUISprite(sign.icon);
        m_Name.text = sign.name;
        m_Num.text = "x" + sign.num;
    }
}
