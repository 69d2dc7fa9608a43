/*
 * Row classes for the design tables, each only public fields with no logic, plus MonsterInfo and
 * MonsterGroup, which hold monsters grouped by id in game form. Other code looks rows up by id
 * through DataCache and acts on a few columns. GameBrain reads the reward and price columns,
 * BattleMode reads shiwan and hp, BuffDisplay reads BuffType and tipIcon, and BackPack reads type
 * and smallType.
 */
using System.Collections.Generic;

// 策划表的行，由 DataCache.LoadData 从 Resources/Data/<表名>.json 读入

public class DataSkill
{
    public int id;
    public string icon;
    public string playAudio;
    public string beHitEffect;
    public string effect3;
}

public class DataSkillChain
{
    public int ID;
}

public class DataHero
{
    public int id;
    /// <summary>
    /// A hero entering battle gets both MaxHP and HP from this.
    /// </summary>
    public int hp;
    public string name;
    public string model;
    public string modelIcon;
    public string death;
    public string attackAudio;
}

public class DataMonster
{
    public int id;
    public string model;
    public string death;
    public string debut;
    public string attackAudio;
}

public class DataEquip
{
    public int id;
}

public class DataProps
{
    public int id;
    public string name;
    public string icon;
    /// <summary>
    /// 大类 ItemBigType，材料的小类 CaiLiaoSmallType
    /// </summary>
    public int type;
    public int smallType;
}

public class DataFuben
{
    public int id;
    public string name;
    public int fbType;      //FBType
    public int chapter;
    /// <summary>
    /// When set, BattleMode fields its heroes at level 1.
    /// </summary>
    public bool shiwan;     //试玩关
    public int star2;       //限时，秒
    public int group1;
    public int group2;
    public int group3;
    public int group4;
    public int group5;
}

/// <summary>
/// 怪物组的一行，同组的行相邻，mosters_Id 为组号
/// </summary>
public class DataGroup
{
    public int mosters_Id;
    public int moster_Id;
    public int moster_Level;
    public int gold_1;
    public int dieEnergy;
    public int boss;
    public string props_1;
    public int hpNum;
    public float scale;
}

public class MonsterInfo
{
    public int mMonsterId;
    public int mLevel;
    public int mGoldKilled;
    public int mEnergyKilled;
    public bool mIsBoss;
    public string mDrops;
    public int mHpLines;
    public float scale;
}

public class MonsterGroup
{
    public int mGroupId;
    public List<MonsterInfo> mMonstersList = new List<MonsterInfo>();
}

public class DataSound
{
    public string id;
}

/// <summary>
/// 充值界面的一项，price 单位元，icon 为图标数组下标
/// </summary>
public class DataRecharge
{
    public int id;
    public int coinType;    //0 铜钱，1 钻石
    public int coinNum;
    public int price;
    public int icon;
}

public class DataMall
{
    public int id;
    public string name;
    public int price;
}

public class DataSign
{
    public int id;
    public int week;
    public int fate;        //第几天
    public string name;
    public string icon;
    public int num;
}

/// <summary>
/// 窗口 uiName 打开时指向其子物体 target 的指引
/// </summary>
public class DataGuideNew
{
    public int id;
    public string uiName;
    public string target;
    public string content;
    public string image;
}

public class DataBuff
{
    public int id;
    public string effect;
    /// <summary>
    /// Also the sprite name fetched from BattleResMgr and the name of the icon object.
    /// </summary>
    public string tipIcon;
    /// <summary>
    /// Cast to the BuffType enum; BuffDisplay shows no icon for BuffType.None.
    /// </summary>
    public int BuffType;
}

/// <summary>
/// 计费点，id 即 PayCode。price 单位分，costPrice 单位元
/// </summary>
public class DataCharging
{
    public int id;
    public int ChargingID;
    public string NameCN;
    public int price;
    public string listCost;
    /// <summary>
    /// Diamonds BuyWithDiamond charges for this pay code; when the player has fewer, a diamond pack
    /// for the shortfall is bought instead.
    /// </summary>
    public int diamondPrice;
    public int costPrice;
    public int rewardType;  //1 铜钱，2 钻石，3 物品，4 英雄
    public string rewardNum;
    public int rewardGold;
}

public class DataUi
{
    public int id;
    public string prefab;
    public int type;        //WindowType
    public string startAni;
    public string endAni;
}

public class DataTips
{
    public int id;
    public string tipsContent;
}

/// <summary>
/// 剧情的一句，同 id 的行按顺序组成一段剧情
/// </summary>
public class DataDrama
{
    public int id;
    public string content;
}

public class DataAchievement
{
    public int id;
}

/// <summary>
/// 轮盘格子，rouletteIndex 为 0 的行不上轮盘，只作 nextId 的替换奖励
/// </summary>
public class DataRoulette
{
    public int id;
    public int rouletteIndex;
    public string name;
    public string icon;
    public int rouletteType;    //DataRouletteType
    /// <summary>
    /// Parsed as an int item, hero or equipment id by GameBrain.GetRouletteReward for those reward
    /// kinds; not read for gold or diamonds.
    /// </summary>
    public string rouletteId;
    /// <summary>
    /// Amount of gold, diamonds or items granted; not read for heroes or equipment.
    /// </summary>
    public int num;
    public bool isRarity;
    public int nextId;
}

public class DataRouletteExBox
{
    public int id;
    public int neededLuckNum;   //本周抽奖次数
    public int rewardNum1;      //钻石
}

/// <summary>
/// 第 drawNum 抽时 14 个格子的概率
/// </summary>
public class DataRouletteProbability
{
    public int drawNum;
    public float probability1;
    public float probability2;
    public float probability3;
    public float probability4;
    public float probability5;
    public float probability6;
    public float probability7;
    public float probability8;
    public float probability9;
    public float probability10;
    public float probability11;
    public float probability12;
    public float probability13;
    public float probability14;
}

public class DataBroadcast
{
    public int id;
    public string content;
}

public class DataVip
{
    /// <summary>
    /// GameBrain.GainVipGiftDaily reads the entry [1] of GetVipAwardData.
    /// </summary>
    public int id;
    public int gainGold;
    public int gainDiamond;
    /// <summary>
    /// Item text turned into items by ToolUtility.GetItemsByString, like the other gainGoods
    /// columns.
    /// </summary>
    public string gainGoods;
}

public class DataFuncOpenTip
{
    public int id;
}

/// <summary>
/// 在线礼包的一档，fate 为需在线的秒数
/// </summary>
public class DatatimeGift
{
    public int id;
    public int fate;
    public int gainGold;
    public int gainDiamond;
    public string gainGoods;
}

public class DataGiftCode
{
    public int id;
    public string giftCode;
    public string time;     //截止时间
    public int gainGold;
    public int gainDiamond;
    public string gainGoods;
}

public class DataRechargeAward
{
    /// <summary>
    /// GameBrain.FirstRechargeGain looks up row n for the n-th recharge reward.
    /// </summary>
    public int id;
    public int gainGold;
    public int gainDiamond;
    public string gainGoods;
}
