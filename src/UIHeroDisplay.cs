using UnityEngine.UI;

public class UIHeroDisplay : UIWindow
{
    public Button m_CloseBtn;
    public Text m_Name;
    public Image m_Icon;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_HeroDisplay;
        windowType = WindowType.Popup;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    /// <summary>
    /// Fills the name and icon only; the window is shown separately.
    /// </summary>
    public void Init(int heroId)
    {
        DataHero hero = DataCache.GetHeroById(heroId);
        m_Name.text = hero.name;
        m_Icon.sprite = BattleResMgr.Instance.GetUISprite(hero.modelIcon);
    }
}
