/// <summary>
/// 全局设置与开关
/// </summary>
public static class Global
{
    public static bool NewJiFeiSwitch = true;    //新计费提示
    public static bool BGMSwitch = true;
    public static bool AudioSwith = true;
    public static bool TDSwitch = true;          //TalkingData统计
    public static float TimeScale = 1f;

    public static int ReviveGoodsNeed = 20;      //复活所需钻石
    public static int PayCodeHeadConstAdd = 1000;
    public static int MaxLuckNum = 96;           //幸运值上限，满96必出稀有奖励
    public static int LottoryOnePrice = 20;      //转盘单抽钻石
    public static int LottoryFivePrice = 90;     //转盘五连抽钻石

    public static PlatformType Platform = PlatformType.Normal;
    public static bool isShowAbout = true;
    public static MOBILE mobileOp = MOBILE.CM;
    public static string apkVersionName = string.Empty;
    public static string Company = "星河互娱";

    //SDK开关，SDK回复前为false
    public static bool isLogin = false;
    public static bool isTELShow = false;
    public static bool NewPopDlgSwitch = false;  //buff礼包弹出
    public static bool isBuffGiftShow = false;
    public static bool isTopEquipGiftShow = false;
    public static bool isDiamondGiftShow = false;
    public static bool isJuexingGiftShow = false;

    /// <summary>
    /// Hero ids; ZhaoXId is also the default trial hero in PlayerSelf.
    /// </summary>
    public static int BianNId = 1002;            //鞭女
    public static int ZhaoXId = 1003;            //招新神将

    public static string FirstGame = "FirstGame";

    public static string FightScene = "BattleScene";
    public static string LobbyScene = "Lobby";

    /// <summary>
    /// GameSystem renames the instantiated UI root to this, so it can be found by name.
    /// </summary>
    public static string UIRoot = "UIRoot";
    /// <summary>
    /// UIWindowManager parents windows under the WindowType name plus "Root", so these child names
    /// must stay FixedRoot, NormalRoot and PopupRoot.
    /// </summary>
    public static string UIFixedRoot = "UIRoot/FixedRoot";
    public static string UINormalRoot = "UIRoot/NormalRoot";
    public static string UIPopupRoot = "UIRoot/PopupRoot";

    /// <summary>
    /// Resources paths; callers append the prefab name directly, so each must end with a slash.
    /// </summary>
    public static string UIPrefabPath = "Perfabs/UI/";
    public static string MapModelPrePath = "Perfabs/Map/";
    public static string EffectPrefabPath = "Perfabs/Effects/";
    public static string CharacterPrePath = "Perfabs/Characters/";

    public static string QualityWhite = "quality_white";
    public static string QualityGreen = "quality_green";
    public static string QualityBlue = "quality_blue";
    public static string QualityPurple = "quality_purple";

    public static string ChongzhiTip1 = "充值获得钻石和铜钱";
    public static string ChongzhiTip360 = "360用户充值额外赠送10%";
    public static string ChongzhiTipXiaomi = "小米用户充值额外赠送10%";
    public static string ChongzhiTipAnzhi = "安智用户充值额外赠送10%";
}
