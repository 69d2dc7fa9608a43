/*
 * Drives the settings window. It toggles the global music and sound flags through AudioManager,
 * and it opens and closes the about, introduction, redeem-code and phone panels. Redeem codes go
 * to PlayerSelf for checking and to GameBrain for exchange. InitWindowOnAwake binds each button or
 * blocker image to its handler, while OnShow runs on every display and rebuilds the panel state
 * from Global flags. The about and intro panels share the m_Touch tap handler, which closes
 * whichever of them is open before it closes the window itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public  class UISetting : UIWindow 
{  
    public  Button m_MusicBtn;
    public  Image m_MusicOn;
    public Image m_MusicOff;

    public Button m_SoundBtn;
    public Image m_SoundOn;
    public Image m_SoundOff;

    public Button m_EcodeBtn;
    public Button m_ECodeConfirmBtn;
    public GameObject m_ECodePanel;
    public Image m_ECodeBlock;
    public InputField m_ECodeEdit;

    public Button m_AboutBtn;
    public GameObject m_AboutObj;
    public Text m_AboutText;

    public Button m_IntroBtn;
    public Text m_IntroductionText;
    public RectTransform m_IntroRectTr;
    public GameObject m_IntroGo;

    public Image m_Touch;

    public Button m_TelBtn;
    public GameObject m_TelPanel;
    public Image m_TelPanelBlock;

    private bool m_IsBGMOn;
    private string m_AboutStr;

    /// <summary>
    /// Format string filled in OnShow: {0} and {1} both receive Global.Company, and {2} receives
    /// Global.apkVersionName.
    /// </summary>
    private string m_AboutStrFor = "名称：影子传说\n游戏类型：动作格斗\n发行商：{0}\n客服电话：4000000000\n免责声明：本游戏的版权归{1}所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，发行平台公司对此不承担任何法律责任。\n版本号：{2}";

    private readonly string m_Introduction =
        "五百年前和平而繁盛的艾尔大陆发生一次大爆炸，爆炸过后大气被厚厚的灰尘覆盖，光芒照射不进，整个大陆处于黑暗之中，植物凋谢，其他生物因为食物和水源的短缺也在不断死亡。更加令人绝望的是爆炸口处出现了一扇巨大的黑暗之门，源源不断的出现异世界的生物——恶魔。他们生性残忍暴虐，以其它生物的血肉为食，还拥有艾尔大陆从未见过的魔法与力量。艾尔大陆各族放弃原先的恩怨组成联军对抗恶魔，但实力悬殊，联军损失惨重，不断败退。\n恶魔攻陷一个又一个城镇与部落，最终来到了大陆最后一道防御——萨丁城堡。就在大陆文明即将毁灭，艾尔大陆也将不复存在之际，天空出现一道光芒，这道光芒击破云层，绚丽地照射在城堡上方，城堡内仅存的由人族、兽人及精灵组成的艾尔大陆最后的战士们，经过“圣光”（圣光之战后由种族领袖们命名）的洗礼获得了可以对抗恶魔的能力。最终在圣光的照耀下，联军发动反击，击溃包围但丁城堡的恶魔，斩杀恶魔首领：昔拉，这场战争史称“圣光之战”。\n随后联军四处出击不断击溃恶魔，收复失地，最终在三族领袖的带领下，联盟大军最终来到黑暗之门，准备最后一战，史称“终极之战”。就在联军们即将胜利之时，恶魔领主：埃索达出现，他手持神罚之杖，不断斩杀各族高手，在“圣光之战”中受到圣光洗礼而获得能力的英雄们也在不断死亡。更加出乎意料的是精灵领袖：西露芙，发生黑化突然出手杀死毫无防备的兽人领袖：先知，并率领部分精灵反叛联军，在此危难之际，圣光重现，将神罚之杖击碎成3块，并击伤埃索达，见此机会人族领袖：瓦瑞恩，发动自爆终与埃索达同归于尽。而精灵领袖的妹妹：温蒂妮为了拖住姐姐，牺牲自己将其击伤，西露芙眼见埃索达死亡，带领一部分黑化的精灵迅速逃离战场。\n“终极一战”以联军的胜利，恶魔的败退结局。但黑暗之门始终无法被摧毁，联军商议建造一座宏伟的城堡（瓦瑞恩圣城）、巨大的城墙（先知圣墙）来监视和围堵黑暗之门，在圣城中央广场树立一鼎巨钟（温蒂妮圣钟）以示警戒。除此之外还将3块神罚之杖的碎片交由3族继任领袖看管。其他联军一边收复失地，一边利用圣光的力量清除阻挡阳光的灰尘，渐渐艾尔大陆部分地区开始恢复生机。\n为了怀念先知、瓦瑞恩及温蒂妮，联军在圣城铸造了三人的巨型雕塑，并第一次敲响圣钟以示哀悼。同时为了感恩“圣光”的帮助，联军将艾尔大陆改名为圣光大陆，并以圣光纪年零一年重新计算时间。虽然在“终极之战”大部分联军阵亡，但是也留下了很多能力的训练方法，后来各族人民也慢慢开始掌握了很多能力如，擅长使用刀剑的兽族战士被尊称为：剑圣；人族虽然最为弱小，但是因为人数众多且团结而富有智慧渐渐掌握了更多的能力，擅长使用拳法的人类被尊称为：审判者，擅长使用腿法的人类被尊称为：武斗家，擅长使用枪法的人类被尊称为：杀戮枪神，擅长使用长鞭的人类被尊称为：猎魔女王......\n胜利阴影下的圣光纪年一百年间，高傲的兽人因为领袖被精灵背叛，不断与精灵发生斗争，同样孤傲的精灵不胜其烦，并且因为在“终极一战”中部分黑化精灵扮演的不光彩角色而选择远离大陆中心的东方偏远森林生活，并中断了与兽人及人族的联系；兽人也因为与人族生活方式的格格不入而选择了大陆西方的荒漠地带生存；而人类因为人数众多占据了大部分圣光大陆。虽然三个种族之间不断发生摩擦及矛盾，但是三族依旧不予余力地追杀黑暗精灵及残余恶魔，同时也在寻找隐藏在圣战中的秘密：是谁想要毁灭艾尔大陆，恶魔们来自何地，圣光为何会护佑艾尔大陆？\n............\n圣光纪年五百零九年，黑暗之门突然发出一声巨响，震垮一段圣墙；大陆东方森林的某处，一道黑影盗走了神罚之杖碎片；圣城的钟声在五百年间第二次敲响，急促的声音远传四方，所有的目光都投向圣城的方向，战争再次阴霾再次降临，这次谁将拯救大陆？";

    /// <summary>
    /// These track whether the about and intro panels are open, so OnTouchClick knows which layer
    /// to close first.
    /// </summary>
    private bool m_AboutShown;
    private bool m_IntroShown;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_Setting;
        windowType = WindowType.Normal;

        EventTriggerListener.Get(m_MusicBtn.gameObject).onClick = OnMusicBtnClick;
        EventTriggerListener.Get(m_SoundBtn.gameObject).onClick = OnSoundBtnClick;
        EventTriggerListener.Get(m_AboutBtn.gameObject).onClick = OnAboutClick;
        EventTriggerListener.Get(m_Touch.gameObject).onClick = OnTouchClick;
        EventTriggerListener.Get(m_IntroBtn.gameObject).onClick = OnIntroClick;
        EventTriggerListener.Get(m_EcodeBtn.gameObject).onClick = OnECode;
        EventTriggerListener.Get(m_ECodeConfirmBtn.gameObject).onClick = OnECodeConfirm;
        EventTriggerListener.Get(m_ECodeBlock.gameObject).onClick = OnEcodeBlock;
        EventTriggerListener.Get(m_TelBtn.gameObject).onClick = OnTelBtnClick;
        EventTriggerListener.Get(m_TelPanelBlock.gameObject).onClick = OnTelPanelBlock;
    }

    public override void OnShow()
    {
        m_AboutObj.SetActive(false);
        m_AboutShown = false;
        // Rebuilt on each show, so the text reflects the Global values current at that moment.
        m_AboutStr = string.Format(m_AboutStrFor, Global.Company, Global.Company, Global.apkVersionName);
        m_AboutText.text = m_AboutStr;

        m_IntroShown = false;
        m_IntroGo.SetActive(m_IntroShown);
        m_IntroductionText.text = m_Introduction;


        // The on and off images are mutually exclusive views of the same flag; OnMusicBtnClick and
        // OnSoundBtnClick repeat this pairing after each toggle.
        m_MusicOn.gameObject.SetActive(Global.BGMSwitch);
        m_MusicOff.gameObject.SetActive(!Global.BGMSwitch);

        m_SoundOn.gameObject.SetActive(Global.AudioSwith);
        m_SoundOff.gameObject.SetActive(!Global.AudioSwith);

        m_AboutBtn.gameObject.SetActive(Global.isShowAbout);


        // Both popup panels start closed on every show, whatever state they were left in.
        m_ECodePanel.gameObject.SetActive(false);

        m_TelPanel.gameObject.SetActive(false);
        // When Global.isTELShow is false the phone button is hidden, so OnTelBtnClick cannot fire.
        m_TelBtn.gameObject.SetActive(Global.isTELShow);
    }

    private void OnTelBtnClick(GameObject go)
    {
        m_TelPanel.SetActive(true);
    }

    private void OnTelPanelBlock(GameObject go)
    {
        m_TelPanel.SetActive(false);
    }

    void OnMusicBtnClick(GameObject go)
    {
        // The flag is flipped first, so the checks below act on the new value: turning music off
        // stops the BGM, and turning it on restarts it.
        Global.BGMSwitch = !Global.BGMSwitch;
        if (!Global.BGMSwitch)
        {
            AudioManager.Instance.StopBGM();
        }
        if (Global.BGMSwitch)
        {
            AudioManager.Instance.RestartBGM();
        }
        m_MusicOn.gameObject.SetActive(Global.BGMSwitch);
        m_MusicOff.gameObject.SetActive(!Global.BGMSwitch);
    }

    void OnSoundBtnClick(GameObject go)
    {
        // Only the off case touches AudioManager; turning sound back on just sets the flag.
        Global.AudioSwith = !Global.AudioSwith;
        if (!Global.AudioSwith)
        {
            AudioManager.Instance.StopAudio();
        }
        m_SoundOn.gameObject.SetActive(Global.AudioSwith);
        m_SoundOff.gameObject.SetActive(!Global.AudioSwith);
    }
    
    void OnECode(GameObject go)
    {
        m_ECodePanel.gameObject.SetActive(true);
        // The field is cleared each time the panel opens.
        m_ECodeEdit.text = string.Empty;
    }

    void OnECodeConfirm(GameObject go)
    {
        // Whitespace around the code is trimmed before validation, and this same trimmed string is
        // what gets sent for exchange. Empty and unknown codes keep the typed text so it can be
        // corrected, while used and expired codes clear it. The panel stays open in every branch,
        // and a result not listed here does nothing.
        string vECode = m_ECodeEdit.text.Trim();
        ECodeResult result = PlayerSelf.Instance.userECode.CheckValid(vECode);
        if (result == ECodeResult.NullOrEmpty)
        {
            SystemTip.Instance.Display("兑换码不能为空", 2f, 0f);
            return;
        }
        else if (result == ECodeResult.NotExist)
        {
            SystemTip.Instance.Display("兑换码无效，请重新输入", 2f, 0f);
            return;
        }
        else if (result == ECodeResult.HasUsed)
        {
            SystemTip.Instance.Display("该兑换码已被使用，请重新输入", 2f, 0f);
            m_ECodeEdit.text = string.Empty;
            return;
        }
        else if (result == ECodeResult.OverDue)
        {
            SystemTip.Instance.Display("该兑换码已过期，请重新输入", 2f, 0f);
            m_ECodeEdit.text = string.Empty;
            return;
        }
        else if (result == ECodeResult.Valid)
        {
            // Only a Valid result reaches the exchange call.
            GameBrain.Instance.ECodeExchange(vECode);
            m_ECodeEdit.text = string.Empty;
            return;
        }
    }

    void OnEcodeBlock(GameObject go)
    {
        m_ECodePanel.gameObject.SetActive(false);
    }

    void OnAboutClick(GameObject go)
    {
        m_AboutObj.SetActive(true);
        m_AboutShown = true;
    }

    void OnIntroClick(GameObject go)
    {
        m_IntroShown = true;
        m_IntroGo.SetActive(m_IntroShown);
        // Returns the intro content to its anchored origin, so it reopens at its starting position
        // instead of where it was left.
        m_IntroRectTr.anchoredPosition = Vector2.zero;
    }

    void OnTouchClick(GameObject go)
    {
        // About is checked before intro, so if both are open, one tap closes about and a second
        // tap closes intro. Only when neither is open does a tap hide the window.
        if (m_AboutShown)
        {
            m_AboutShown = false;
            m_AboutObj.SetActive(false);
        }
        else if (m_IntroShown)
        {
            m_IntroShown = false;
            m_IntroGo.SetActive(false);
        }
        else
        {
            UIWindowManager.Instance.HideUIWindow(WinId);
        }
    }
}
