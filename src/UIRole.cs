using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Role window; one page per function, only the requested one shown.
/// </summary>
public class UIRole : UIWindow
{
    public Button m_CloseBtn;
    public GameObject m_StrengthPage;
    public GameObject m_SkillPage;
    public GameObject m_JinjiePage;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Role;
        windowType = WindowType.Normal;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    public void UIFuncSet(FunctionType funcType, object data)
    {
        // Every page is set on each call, so switching hides the others, and an unmatched type
        // hides all three.
        m_StrengthPage.SetActive(funcType == FunctionType.EquipStrength);
        m_SkillPage.SetActive(funcType == FunctionType.Skill);
        m_JinjiePage.SetActive(funcType == FunctionType.EquipJinjie);
    }
}
