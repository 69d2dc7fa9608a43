/*
 * Holds the game's static configuration tables in memory and answers lookups against them. Each
 * table arrives as a name plus a JSON array, which LoadData deserializes into a list and indexes
 * into a dictionary, mostly keyed by row id. The list and map fields are static and shared
 * process-wide, and LoadData never clears them. PreLoadRes walks the skill, hero, monster and buff
 * lists to warm audio, effect, model and sprite assets, so those four tables must be loaded before
 * it runs. The Get methods then read the maps, returning null or an empty result when nothing
 * matches.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Static-only cache: every table is kept as a deserialized list plus a lookup dictionary built
/// from it, both filled by LoadData.
/// </summary>
public class DataCache
{
    private static bool LoadGameBaseDataDone = false;

    //技能
    public static List<DataSkill> SkillList;
    /// <summary>
    /// Filled from SkillList keyed by each row's id; the list stays public because the preload pass
    /// iterates it directly.
    /// </summary>
    private static Dictionary<int, DataSkill> SkillMap = new Dictionary<int, DataSkill>();
    //技能链
    private static List<DataSkillChain> SkillChainList;
    private static Dictionary<int, DataSkillChain> SkillChainMap = new Dictionary<int, DataSkillChain>();
    //英雄数据列表
    public static List<DataHero> HeroList;
    private static Dictionary<int, DataHero> HeroMap = new Dictionary<int, DataHero>();
    //怪物数据列表
    public static List<DataMonster> MonsterList;
    private static Dictionary<int, DataMonster> MonsterMap = new Dictionary<int, DataMonster>();
    //装备数据
    private static List<DataEquip> EquipList;
    private static Dictionary<int, DataEquip> EquipMap = new Dictionary<int, DataEquip>();
    //道具数据
    private static List<DataProps> ItemList;
    private static Dictionary<int, DataProps> ItemMap = new Dictionary<int, DataProps>();
    //副本数据
    private static List<DataFuben> FubenList;
    private static Dictionary<int, DataFuben> FubenMap = new Dictionary<int, DataFuben>();

    private static List<DataGroup> GroupList;
    /// <summary>
    /// Built from GroupList rows rather than holding them: each row becomes a MonsterInfo and rows
    /// sharing a group id are collected into one MonsterGroup.
    /// </summary>
    private static Dictionary<int, MonsterGroup> MonsterGroupMap = new Dictionary<int, MonsterGroup>();

    private static List<DataSound> SoundList;
    /// <summary>
    /// Unlike the other maps this one is keyed by a string id, so GetSoundById takes a string.
    /// </summary>
    private static Dictionary<string, DataSound> SoundMap = new Dictionary<string, DataSound>();

    private static List<DataRecharge> RechargeList;
    private static Dictionary<int, DataRecharge> RechargeMap = new Dictionary<int, DataRecharge>();

    private static List<DataMall> MallList;
    private static Dictionary<int, DataMall> MallMap = new Dictionary<int, DataMall>();

    private static List<DataSign> SDayList;
    private static Dictionary<int, DataSign> SDayMap = new Dictionary<int, DataSign>();
    //新手引导
    private static List<DataGuideNew> GuideNewList;
    private static Dictionary<int, DataGuideNew> GuideNewMap = new Dictionary<int, DataGuideNew>();

    public static List<DataBuff> BuffList;
    private static Dictionary<int, DataBuff> BuffMap = new Dictionary<int, DataBuff>();

    private static List<DataCharging> ChargeList;
    private static Dictionary<int, DataCharging> ChargeMap = new Dictionary<int, DataCharging>();

    private static List<DataUi> UiList;
    private static Dictionary<int, DataUi> UiMap = new Dictionary<int, DataUi>();

    private static List<DataTips> TipList;
    /// <summary>
    /// Stores only each row's tip text, keyed by tip id, which is all GetLoadingTipRandom needs.
    /// </summary>
    private static Dictionary<int, string> TipMap = new Dictionary<int, string>();

    private static List<DataDrama> DramaList;
    /// <summary>
    /// One id can own several drama rows, so each key maps to a list holding those rows in the
    /// order they appear in the JSON.
    /// </summary>
    private static Dictionary<int, List<DataDrama>> DramaMap = new Dictionary<int, List<DataDrama>>();

    private static List<DataAchievement> AchievementList;
    public static Dictionary<int, DataAchievement> AchievementMap = new Dictionary<int, DataAchievement>();

    // 轮盘
    private static List<DataRoulette> RouletteList;
    public static Dictionary<int, DataRoulette> RouletteMap = new Dictionary<int, DataRoulette>();

    private static List<DataRouletteExBox> RouletteBoxList;
    public static Dictionary<int, DataRouletteExBox> RouletteBoxMap = new Dictionary<int, DataRouletteExBox>();

    private static List<DataRouletteProbability> RouletteProbabilityList;
    /// <summary>
    /// Keyed by drawNum instead of id, so lookups in this map go by draw count.
    /// </summary>
    public static Dictionary<int, DataRouletteProbability> RouletteProbabilityMap = new Dictionary<int, DataRouletteProbability>();

    private static List<DataBroadcast> BroadcastList;
    public static Dictionary<int, DataBroadcast> BroadcastMap = new Dictionary<int, DataBroadcast>();

    private static List<DataVip> VipList;
    public static Dictionary<int, DataVip> VipMap = new Dictionary<int, DataVip>();

    private static List<DataFuncOpenTip> funcTipList;
    public static Dictionary<int, DataFuncOpenTip> FuncTipMap = new Dictionary<int, DataFuncOpenTip>();

    //限时礼包
    private static List<DatatimeGift> timeGiftList;
    public static Dictionary<int, DatatimeGift> timeGiftMap = new Dictionary<int, DatatimeGift>();
    //领奖码
    private static List<DataGiftCode> ecodeList;
    public static Dictionary<int, DataGiftCode> ECodeMap = new Dictionary<int, DataGiftCode>();
    
    //首充
    private static List<DataRechargeAward> rechargeAwardList;
    public static Dictionary<int, DataRechargeAward> RechargeAwardMap = new Dictionary<int, DataRechargeAward>();

    private void LoadAllTables()
    {
    }

    /// <summary>
    /// Deserializes one table's JSON array and indexes it; an unknown name falls through to default
    /// and is ignored. The maps are never cleared and are filled with Dictionary.Add, so a
    /// duplicate key inside a table, or loading the same table twice, throws ArgumentException
    /// partway through and leaves earlier rows in the map. If the content is the JSON literal null,
    /// the list becomes null and the foreach throws NullReferenceException.
    /// </summary>
    public static void LoadData(string name, string content)
    {
        switch (name)
        {
            //技能链
            case "DataSkillChain":
                // Skill chains are indexed by ID (upper case), unlike the other tables, which use
                // id.
                SkillChainList = JsonConvert.DeserializeObject<List<DataSkillChain>>(content);
                foreach (var item in SkillChainList)
                {
                    SkillChainMap.Add(item.ID, item);
                }
                break;
            //技能
            case "DataSkill":
                SkillList = JsonConvert.DeserializeObject<List<DataSkill>>(content);
                foreach (var item in SkillList)
                {
                    SkillMap.Add(item.id, item);
                }
                break;
            //英雄
            case "DataHero":
                HeroList = JsonConvert.DeserializeObject<List<DataHero>>(content);
                foreach (var item in HeroList)
                {
                    HeroMap.Add(item.id, item);
                }
                break;
            //怪物
            case "DataMonster":
                MonsterList = JsonConvert.DeserializeObject<List<DataMonster>>(content);
                foreach (var item in MonsterList)
                {
                    MonsterMap.Add(item.id, item);
                }
                break;
            //装备
            case "DataEquip":
                EquipList = JsonConvert.DeserializeObject<List<DataEquip>>(content);
                foreach (var item in EquipList)
                {
                    EquipMap.Add(item.id, item);
                }
                break;
            //道具
            case "DataProps":
                ItemList = JsonConvert.DeserializeObject<List<DataProps>>(content);
                foreach (var item in ItemList)
                {
                    ItemMap.Add(item.id, item);
                }
                break;
            //副本
            case "DataFuben":
                FubenList = JsonConvert.DeserializeObject<List<DataFuben>>(content);
                foreach (var item in FubenList)
                {
                    FubenMap.Add(item.id, item);
                }
                break;
            //限时礼包
            case "DatatimeGift":
                timeGiftList = JsonConvert.DeserializeObject<List<DatatimeGift>>(content);
                foreach (var item in timeGiftList)
                {
                    timeGiftMap.Add(item.id, item);
                }
                break;
            //组
            case "DataGroup":
                GroupList = JsonConvert.DeserializeObject<List<DataGroup>>(content);
                // Tracks the group id of the previous row; rows of one group must be contiguous.
                // For group ids 5,5,7 the result is group 5 with two monsters and group 7 with
                // one. For 5,7,5 the third row starts a "new" group 5 and Add throws on the
                // duplicate key.
                int temId = 0;
                foreach (var item in GroupList)
                {
                    MonsterInfo mi = new MonsterInfo();
                    mi.mMonsterId = item.moster_Id;
                    mi.mLevel = item.moster_Level;
                    mi.mGoldKilled = item.gold_1;
                    mi.mEnergyKilled = item.dieEnergy;
                    // The table stores boss as an int flag, and only the value 1 marks a boss.
                    mi.mIsBoss = item.boss == 1 ? true : false;
                    mi.mDrops = item.props_1;
                    mi.mHpLines = item.hpNum;
                    mi.scale = item.scale;
                    // Because temId starts at 0, a leading row whose group id is 0 never creates a
                    // group, and the ContainsKey check below then fails, so such rows are dropped.
                    if (temId != item.mosters_Id)
                    {
                        temId = item.mosters_Id;
                        //新组
                        MonsterGroup mg = new MonsterGroup();
                        mg.mGroupId = item.mosters_Id;
                        mg.mMonstersList.Add(mi);
                        MonsterGroupMap.Add(item.mosters_Id, mg);
                    }
                    else if (MonsterGroupMap.ContainsKey(temId))
                    {
                        //加入组
                        MonsterGroupMap[temId].mMonstersList.Add(mi);
                    }
                }
                break;
            //音效
            case "DataSound":
                SoundList = JsonConvert.DeserializeObject<List<DataSound>>(content);
                foreach (var item in SoundList)
                {
                    SoundMap.Add(item.id, item);
                }
                break;
            //充值
            case "DataRecharge":
                RechargeList = JsonConvert.DeserializeObject<List<DataRecharge>>(content);
                foreach (var item in RechargeList)
                {
                    RechargeMap.Add(item.id, item);
                }
                break;
            //商城
            case "DataMall":
                MallList = JsonConvert.DeserializeObject<List<DataMall>>(content);
                foreach (var item in MallList)
                {
                    MallMap.Add(item.id, item);
                }
                break;
            //7日奖励
            case "DataSign":
                SDayList = JsonConvert.DeserializeObject<List<DataSign>>(content);
                foreach (var item in SDayList)
                {
                    SDayMap.Add(item.id, item);
                }
                break;
            case "DataGuideNew":
                GuideNewList = JsonConvert.DeserializeObject<List<DataGuideNew>>(content);
                foreach (var item in GuideNewList)
                {
                    GuideNewMap.Add(item.id, item);
                }
                break;

            //buff
            case "DataBuff":
                BuffList = JsonConvert.DeserializeObject<List<DataBuff>>(content);
                foreach (var item in BuffList)
                {
                    BuffMap.Add(item.id, item);
                }
                break;
            //累计充值
            case "DataCharging":
                ChargeList = JsonConvert.DeserializeObject<List<DataCharging>>(content);
                foreach (var item in ChargeList)
                {
                    ChargeMap.Add(item.id, item);
                }
                break;
            //ui
            case "DataUi":
                UiList = JsonConvert.DeserializeObject<List<DataUi>>(content);
                foreach (var item in UiList)
                {
                    UiMap.Add(item.id, item);
                }
                break;
            //tips
            case "DataTips":
                TipList = JsonConvert.DeserializeObject<List<DataTips>>(content);
                foreach (var item in TipList)
                {
                    // Only the text is kept; the rest of each DataTips row stays reachable through
                    // TipList.
                    TipMap.Add(item.id, item.tipsContent);
                }
                break;
            //剧情表
            case "DataDrama":
                DramaList = JsonConvert.DeserializeObject<List<DataDrama>>(content);
                foreach (var item in DramaList)
                {
                    List<DataDrama> dataList = null;
                    // TryGetValue returns the existing list for a repeated id, so later rows are
                    // appended instead of triggering a duplicate-key Add.
                    if (DramaMap.TryGetValue(item.id, out dataList))
                    {
                        dataList.Add(item);
                    }
                    else
                    {
                        dataList = new List<DataDrama>();
                        dataList.Add(item);
                        DramaMap.Add(item.id, dataList);
                    }
                }
                break;
            case "DataAchievement":
                AchievementList = JsonConvert.DeserializeObject<List<DataAchievement>>(content);
                foreach (var item in AchievementList)
                {
                    AchievementMap.Add(item.id, item);
                }
                break;
            case "DataRoulette":
                RouletteList = JsonConvert.DeserializeObject<List<DataRoulette>>(content);
                foreach (var item in RouletteList)
                {
                    RouletteMap.Add(item.id, item);
                }
                break;
            case "DataBroadcast":
                BroadcastList = JsonConvert.DeserializeObject<List<DataBroadcast>>(content);
                foreach (var item in BroadcastList)
                {
                    BroadcastMap.Add(item.id, item);
                }
                break;
            case "DataVip":
                VipList = JsonConvert.DeserializeObject<List<DataVip>>(content);
                foreach (var item in VipList)
                {
                    VipMap.Add(item.id, item);
                }
                break;
            case "DataRouletteExBox":
                RouletteBoxList = JsonConvert.DeserializeObject<List<DataRouletteExBox>>(content);
                foreach (var item in RouletteBoxList)
                {
                    RouletteBoxMap.Add(item.id, item);
                }
                break;
            case "DataRouletteProbability":
                RouletteProbabilityList = JsonConvert.DeserializeObject<List<DataRouletteProbability>>(content);
                foreach (var item in RouletteProbabilityList)
                {
                    // Two probability rows with the same drawNum would make this Add throw, even
                    // when their ids differ.
                    RouletteProbabilityMap.Add(item.drawNum, item);
                }
                break;
            case "DataFuncOpenTip":
                funcTipList = JsonConvert.DeserializeObject<List<DataFuncOpenTip>>(content);
                foreach (var item in funcTipList)
                {
                    FuncTipMap.Add(item.id, item);
                }
                break;
            case "DataGiftCode":
                ecodeList = JsonConvert.DeserializeObject<List<DataGiftCode>>(content);
                foreach (var item in ecodeList)
                {
                    ECodeMap.Add(item.id, item);
                }
                break;
            case "DataRechargeAward":
                rechargeAwardList = JsonConvert.DeserializeObject<List<DataRechargeAward>>(content);
                foreach (var item in rechargeAwardList)
                {
                    RechargeAwardMap.Add(item.id, item);
                }
                break;
            default:
                break;

        }

    }

    /// <summary>
    /// Warms assets ahead of use: first everything the loaded skills, heroes, monsters and buffs
    /// reference, then a fixed set of UI prefabs, objects, one character effect and sound clips. It
    /// dereferences SkillList, HeroList, MonsterList and BuffList, so calling it before those four
    /// tables are loaded throws NullReferenceException.
    /// </summary>
    public static void PreLoadRes()
    {
        LoadSkillAboutPre();
        LoadHeroAboutPre();
        LoadMonsterAboutPre();
        LoadBuffAboutPre();
        BattleResMgr.Instance.PreLoadUIGameobject("HudText");
        BattleResMgr.Instance.PreLoadUIGameobject("SystemTipItem");
        BattleResMgr.Instance.PreLoadUIGameobject("EffectTipItem");
        BattleResMgr.Instance.PreLoadUIGameobject("GoodsGrid");
        BattleResMgr.Instance.PreLoadUIGameobject("ChargeItem");
        BattleResMgr.Instance.PreLoadUIGameobject("MallItem");


        BattleResMgr.Instance.PreLoadCharacterEffect("get_fx");
        BattleResMgr.Instance.PreLoadObj("DropGold");
        BattleResMgr.Instance.PreLoadObj("DropProps");
        BattleResMgr.Instance.PreLoadObj("GuangHuanObj");

        AudioResMgr.Instance.PreLoad("monsterappear");
        AudioResMgr.Instance.PreLoad("bossappear");
        AudioResMgr.Instance.PreLoad("click");
        AudioResMgr.Instance.PreLoad("selecthero");
        AudioResMgr.Instance.PreLoad("unselecthero");
        AudioResMgr.Instance.PreLoad("heroFlash");
    }

    /// <summary>
    /// For each skill, preloads its sound, hit effect, effect3 object and icon sprite. A name is
    /// used only when non-null and longer than one character, so empty and one-character values are
    /// skipped.
    /// </summary>
    public static void LoadSkillAboutPre()
    {
        foreach (var item in SkillList)
        {
            if (item.playAudio != null && item.playAudio.Length > 1)
            {
                AudioResMgr.Instance.PreLoad(item.playAudio);
            }
            if (item.beHitEffect != null && item.beHitEffect.Length > 1)
            {
                BattleResMgr.Instance.PreLoadCharacterEffect(item.beHitEffect);
            }
            if (item.effect3 != null && item.effect3.Length > 1)
            {
                BattleResMgr.Instance.PreLoadObj(item.effect3);
            }
            if (item.icon != null && item.icon.Length > 1)
            {
                BattleResMgr.Instance.PreLoadUISprite(item.icon);
            }
        }
    }

    /// <summary>
    /// Preloads each hero's death effect, role model, model icon sprite and attack sound, with the
    /// same rule of skipping null and one-character names.
    /// </summary>
    public static void LoadHeroAboutPre()
    {
        foreach (var item in HeroList)
        {
            if (item.death != null && item.death.Length > 1)
            {
                BattleResMgr.Instance.PreLoadCharacterEffect(item.death);
            }
            if (item.model != null && item.model.Length > 1)
            {
                BattleResMgr.Instance.PreLoadRoleModel(item.model);
            }

            if (item.modelIcon != null && item.modelIcon.Length > 1)
            {
                BattleResMgr.Instance.PreLoadUISprite(item.modelIcon);
            }
            if (item.attackAudio != null && item.attackAudio.Length > 1)
            {
                AudioResMgr.Instance.PreLoad(item.attackAudio);
            }
        }
    }
    /// <summary>
    /// Same pass for monsters, which also preload a debut effect. Model and death-effect names
    /// shared with heroes are passed to the preload calls again.
    /// </summary>
    public static void LoadMonsterAboutPre()
    {
        foreach (var item in MonsterList)
        {
            if (item.death != null && item.death.Length > 1)
            {
                BattleResMgr.Instance.PreLoadCharacterEffect(item.death);
            }
            if (item.debut != null && item.debut.Length > 1)
            {
                BattleResMgr.Instance.PreLoadCharacterEffect(item.debut);
            }
            if (item.model != null && item.model.Length > 1)
            {
                BattleResMgr.Instance.PreLoadRoleModel(item.model);
            }
            if (item.attackAudio != null && item.attackAudio.Length > 1)
            {
                AudioResMgr.Instance.PreLoad(item.attackAudio);
            }
        }
    }

    /// <summary>
    /// Preloads each buff's character effect and its tip icon sprite.
    /// </summary>
    public static void LoadBuffAboutPre()
    {
        foreach (var item in BuffList)
        {
            if (item.effect != null && item.effect.Length > 1)
            {
                BattleResMgr.Instance.PreLoadCharacterEffect(item.effect);
            }
            if (item.tipIcon != null && item.tipIcon.Length > 1)
            {
                BattleResMgr.Instance.PreLoadUISprite(item.tipIcon);
            }
        }
    }

    /// <summary>
    /// Every Get...ById below does the same thing: ContainsKey, then the indexer, so a missing id
    /// gives null rather than KeyNotFoundException. Callers must null-check the result.
    /// </summary>
    public static DataSkillChain GetSkillChainById(int eid)
    {
        if (SkillChainMap != null && SkillChainMap.ContainsKey(eid))
        {
            return SkillChainMap[eid];
        }
        return null;
    }
    public static DataSkill GetSkillById(int eid)
    {
        if (SkillMap != null && SkillMap.ContainsKey(eid))
        {
            return SkillMap[eid];
        }
        return null;
    }
    public static DataHero GetHeroById(int eid)
    {
        if (HeroMap != null && HeroMap.ContainsKey(eid))
        {
            return HeroMap[eid];
        }
        return null;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so a caller that adds or removes entries
    /// changes the cache for everyone.
    /// </summary>
    public static Dictionary<int, DataHero> GetAllHeros()
    {
        return HeroMap;
    }
    public static DataMonster GetMonsterById(int eid)
    {
        if (MonsterMap != null && MonsterMap.ContainsKey(eid))
        {
            return MonsterMap[eid];
        }
        return null;
    }
    public static DataProps GetPropsById(int eid)
    {
        if (ItemMap != null && ItemMap.ContainsKey(eid))
        {
            return ItemMap[eid];
        }
        return null;
    }

    public static DataEquip GetEquipById(int eid)
    {
        if (EquipMap != null && EquipMap.ContainsKey(eid))
        {
            return EquipMap[eid];
        }
        return null;
    }
    public static DataFuben GetFubenById(int eid)
    {
        if (FubenMap != null && FubenMap.ContainsKey(eid))
        {
            return FubenMap[eid];
        }
        return null;
    }
    /// <summary>
    /// Collects the ids of every dungeon not flagged shiwan. The order follows dictionary
    /// enumeration and is not sorted, and an empty or unloaded table yields an empty list.
    /// </summary>
    public static List<int> GetAllFubenId()
    {
        List<int> ids = new List<int>();
        foreach (var item in FubenMap)
        {
            if (item.Value.shiwan)
                continue;
            ids.Add(item.Value.id);
        }
        return ids;
    }

    /// <summary>
    /// Same filter as GetAllFubenId, also requiring fbType to equal the enum's integer value. For
    /// example, the type cast to 2 matches rows whose fbType is 2.
    /// </summary>
    public static List<int> GetAllFubenIdByType(FBType type)
    {
        List<int> ids = new List<int>();
        foreach (var item in FubenMap)
        {
            if (item.Value.shiwan)
                continue;
            if (item.Value.fbType == (int)type)
                ids.Add(item.Value.id);
        }
        return ids;
    }

    /// <summary>
    /// Only main-type dungeons of the given chapter count, so a chapter number shared with other
    /// dungeon types returns just the main ones.
    /// </summary>
    public static List<int> GetAllFubenIdByChapter(int chapter)
    {
        List<int> ids = new List<int>();
        foreach (var item in FubenMap)
        {
            if (item.Value.shiwan)
                continue;
            if (item.Value.fbType == (int)FBType.Main && item.Value.chapter == chapter)
                ids.Add(item.Value.id);
        }
        return ids;
    }

    public static MonsterGroup GetMonsterGroupById(int id)
    {
        if (MonsterGroupMap != null && MonsterGroupMap.ContainsKey(id))
        {
            return MonsterGroupMap[id];
        }
        return null;
    }

    public static DataSound GetSoundById(string id)
    {
        if (SoundMap != null && SoundMap.ContainsKey(id))
        {
            return SoundMap[id];
        }
        return null;
    }


    /// <summary>
    /// Returns the live recharge dictionary; changes made by callers affect the shared cache.
    /// </summary>
    public static Dictionary<int, DataRecharge> GetAllRecharge()
    {
        return RechargeMap;
    }

    public static Dictionary<int, DataMall> GetAllMallItems()
    {
        return MallMap;
    }

    public static DataMall GetMallItemById(int id)
    {
        if (MallMap != null && MallMap.ContainsKey(id))
        {
            return MallMap[id];
        }
        return null;
    }


    /// <summary>
    /// Linear search through the sign-in rows for the first one whose fate equals day and whose
    /// week is 1 when isFirstWeek is true, otherwise 2. For example, day 3 with the default
    /// argument matches the row with fate 3 and week 2. It returns null if none matches.
    /// </summary>
    public static DataSign Get7DayItemById(int day, bool isFirstWeek = false)
    {
        int idweek = isFirstWeek ? 1 : 2;
        foreach (var item in SDayMap)
        {
            if (item.Value.fate == day && idweek == item.Value.week)
            {
                return item.Value;
            }
        }

        return null;
    }
    /// <summary>
    /// 获取新手引导
    /// </summary>
    /// <returns></returns>
    public static Dictionary<int, DataGuideNew> GetGuideMap()
    {
        return GuideNewMap;
    }


    public static DataBuff GetBuffById(int id)
    {
        if (BuffMap != null && BuffMap.ContainsKey(id))
        {
            return BuffMap[id];
        }
        return null;
    }


    /// <summary>
    /// Same lookup pattern as the other getters, on the cumulative-recharge table.
    /// </summary>
    public static DataCharging getChargeItemById(int id)
    {
        if (ChargeMap != null && ChargeMap.ContainsKey(id))
        {
            return ChargeMap[id];
        }
        return null;
    }

    /// <summary>
    /// Unlike the getters above it, this one skips the null check on the map; the map is created at
    /// field initialization.
    /// </summary>
    public static DataUi GetUiDataById(int id)
    {
        if (UiMap.ContainsKey(id))
        {
            return UiMap[id];
        }
        return null;
    }

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound, so with 4 tips the index is 1 to
    /// 4. This assumes tip ids run 1..Count with no gaps. If the drawn id is missing, TryGetValue
    /// sets tip to null and null is returned, not an empty string.
    /// </summary>
    public static string GetLoadingTipRandom()
    {
        if (TipMap.Count > 0)
        {
            int index = UnityEngine.Random.Range(1, TipMap.Count + 1);
            string tip = string.Empty;
            TipMap.TryGetValue(index, out tip);
            return tip;
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the stored list itself, holding every drama row with this id in JSON order, or null
    /// when the id has none.
    /// </summary>
    public static List<DataDrama> GetDramaDataById(int id)
    {
        if (DramaMap.ContainsKey(id))
        {
            return DramaMap[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the live VIP dictionary keyed by row id.
    /// </summary>
    public static Dictionary<int, DataVip> GetVipAwardData()
    {
        return VipMap;
    }

    /// <summary>
    /// 获取指定类型的道具id
    /// </summary>
    /// <param name="bigType">大类型 物品的大类型</param>
    /// <param name="smallType">小类型 物品的小类型</param>
    /// <returns></returns>
    public static List<int> GetTargetTypeIds(int bigType,int smallType)
    {
        // Scans every item and keeps the keys whose big and small type both match. The result
        // order follows dictionary enumeration, and nothing matching gives an empty list.
        List<int> idlist = new List<int>();
        foreach (var item in ItemMap)
        {
            if (item.Value.type == bigType && item.Value.smallType == smallType)
            {
                idlist.Add(item.Key);
            }
        }
        return idlist;
    }

    public static DataFuncOpenTip GetFuncOpenTipById(int id)
    {
        if (FuncTipMap.ContainsKey(id))
        {
            return FuncTipMap[id];
        }
        return null;
    }

    /// <summary>
    /// Lookup by numeric row id; to go from a code string to an id, use GetIdByECode.
    /// </summary>
    public static DataGiftCode GetECodeDataById(int id)
    {
        if (ECodeMap.ContainsKey(id))
        {
            return ECodeMap[id];
        }
        return null;
    }

    /// <summary>
    /// Linear search for the first gift-code row whose code equals the input by ordinal,
    /// case-sensitive string equality. It returns 0 when nothing matches, so a row with id 0 cannot
    /// be told apart from a miss. A row with a null giftCode reached before a match throws
    /// NullReferenceException.
    /// </summary>
    public static int GetIdByECode(string code)
    {
        int id = 0;
        foreach(var item in ECodeMap)
        {
            if (item.Value.giftCode.Equals(code))
            {
                id = item.Key;
                break;
            }
        }
        return id;
    }

    /// <summary>
    /// Lookup for the first-recharge award table, returning null for an unknown id.
    /// </summary>
    public static DataRechargeAward GetRechargeAwardById(int id)
    {
        if (RechargeAwardMap.ContainsKey(id))
        {
            return RechargeAwardMap[id];
        }
        return null;
    }
}


/// <summary>
/// A named payload that pairs a string label with an untyped object; readers must cast data back to
/// the type they expect.
/// </summary>
public class AdditionData
{
    public string name;
    public object data;

    /// <summary>
    /// The name comes from the runtime type, so a subclass instance gets the subclass's full name,
    /// not AdditionData's, and data is left null.
    /// </summary>
    public AdditionData()
    {
        name = this.GetType().FullName;
    }

    /// <summary>
    /// Sets only the label; data stays null until assigned.
    /// </summary>
    public AdditionData(string aName)
    {
        name = aName;
        data = null;
    }

    public AdditionData(string aName, object aData)
    {
        name = aName;
        data = aData;
    }
}
