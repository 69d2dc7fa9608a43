/// <summary>
/// 计费点，值即 DataCharging 的 id 和计费 ChargingID
/// </summary>
public enum PayCode
{
    /// <summary>
    /// Values run on from 101, so inserting or reordering members shifts every later id.
    /// </summary>
    Gold2w = 101,
    Gold4w,
    Gold9w,
    Gold15w,
    Gold40w,
    Diamond20,
    Diamond45,
    Diamond96,
    Diamond160,
    Diamond450,
    BUFFGift,        //升级buff礼包
    JSEquip,         //觉醒装备
    XianShi,         //限时活动
    Vip,             //VIP
    OneYuan,         //一元购
    RActivityJueXing,
    RActivityBuffGift,
    RActivityEquipGift,
    ChaoZhiStone,
    ChaoZhiTuzhi,
    ChaoZhiUp,
    BianNvAll,
    BianNvEquip,
    BianNvHero,
    ZhaoXinAll,
    ZhaoXinEquip,
    ZhaoXinHero,
}
