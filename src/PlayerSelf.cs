using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// 玩家存档：资源、背包、英雄、活动进度。整份以 JSON 存在 PlayerPrefs 的一个键下。
/// </summary>
public class PlayerSelf
{
    /// <summary>
    /// Changing this key orphans existing saves, and Load then starts a new player.
    /// </summary>
    private const string SaveKey = "PlayerSelf";

    private static PlayerSelf _instance;
    public static PlayerSelf Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PlayerSelf();
            return _instance;
        }
    }

    public int Gold;
    public int Diamond;
    public BackPack mBackPack = new BackPack();
    public UserECode userECode = new UserECode();
    public Vip Vip = new Vip();
    public FubenManagerNew fbManager = new FubenManagerNew();
    public List<PartnerInfo> mPartners = new List<PartnerInfo>();

    //轮盘
    public int LottoryLuckNum;
    public int LottoryTimes;
    /// <summary>Bit n is set once box n is claimed this week.</summary>
    public int LottoryTimesUsed;
    public DateTime LottoryLastTime;
    public int lastRouletteIndex;

    public float XianshiTime;
    public int mNewActivityOnlineGiftStep;
    public int mCurOnlineGiftTimer;
    public int RechargeSuccCount;
    public int FirstRechargeRewardGainCount;

    public bool mRActivityJueXing;
    public bool mRActivityBuffGift;
    public bool mRActivityEquipGift;
    public bool mNewActivityBNvBuy2;
    public bool mNewActivityBNvBuy3;
    public bool mNewActivityZhaoXBuy2;
    public bool mNewActivityZhaoXBuy3;
    public bool TodayHasPopActivity;
    public DateTime mLastLoadDay;

    /// <summary>
    /// 战斗中当前操控的角色 EId
    /// </summary>
    [JsonIgnore]
    public int CtrlEId;
    /// <summary>
    /// Private, so JsonConvert skips it; every Load resets the trial hero to ZhaoXId.
    /// </summary>
    private int mShiWanPartnerId = Global.ZhaoXId;   //未选时试玩招新英雄

    public void Save()
    {
        PlayerPrefs.SetString(SaveKey, JsonConvert.SerializeObject(this));
        // Writes to disk now rather than only at application quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 没有存档时是新玩家：拥有英雄表的第一个英雄。每天第一次读档时在线礼包从第 1 档重来。
    /// </summary>
    public void Load()
    {
        string json = PlayerPrefs.GetString(SaveKey, string.Empty);
        PlayerSelf self;
        if (string.IsNullOrEmpty(json))
        {
            self = new PlayerSelf();
            // Needs the hero table loaded and non-empty; GameSystem loads the tables first.
            self.AddPartner(DataCache.HeroList[0].id);
            self.XianshiTime = 7200f;    //限时礼包倒计时两小时
        }
        else
        {
            // Fields missing from an older save keep their initializer values.
            self = JsonConvert.DeserializeObject<PlayerSelf>(json);
        }
        // A new save holds DateTime.MinValue, so it also takes this branch; timeGiftMap needs key
        // 1.
        if (self.mLastLoadDay != DateTime.Today)
        {
            self.mLastLoadDay = DateTime.Today;
            self.mNewActivityOnlineGiftStep = 1;
            self.mCurOnlineGiftTimer = DataCache.timeGiftMap[1].fate;
            self.TodayHasPopActivity = false;
        }
        // References taken before Load still point at the old object.
        _instance = self;
        self.Save();
    }

    public bool HasTargetPartner(int heroId)
    {
        return GetPartnerInfo(heroId) != null;
    }

    public PartnerInfo GetPartnerInfo(int heroId)
    {
        return mPartners.Find(p => p.HeroId == heroId);
    }

    public void AddPartner(int heroId)
    {
        if (!HasTargetPartner(heroId))
        {
            mPartners.Add(new PartnerInfo(heroId));
        }
    }

    /// <summary>
    /// 试玩关只带试玩英雄，否则带已有的前三个英雄
    /// </summary>
    public List<int> GetPartnerIdsForFight(bool shiwan)
    {
        if (shiwan)
        {
            return new List<int> { mShiWanPartnerId };
        }
        // Example: five partners give the first three hero ids; no partners give an empty list.
        return mPartners.GetRange(0, Math.Min(3, mPartners.Count)).ConvertAll(p => p.HeroId);
    }

    public void SetPartnerForShiWan(int heroId)
    {
        mShiWanPartnerId = heroId;
    }
}
