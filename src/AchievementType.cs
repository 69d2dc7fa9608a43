/// <summary>
/// Numbering starts at 1, so default(AchievementType), which is 0, names no member. Values run from
/// 1 to 26 without gaps. New kinds should take 27 onward so existing numbers keep their meaning.
/// </summary>
public enum AchievementType {
    HeroNum = 1,            // 英雄总数
    HeroMaxLevel = 2,       // 最高战力的英雄等级
    EquipStrengthLevel = 3,  // 英雄装备强化等级
    EquipGreenNum = 4,          // 英雄装备绿色装备数量
    EquipBlueNum = 5,           // 英雄装备蓝色装备数量
    EquipPurpleNum = 6,       // 英雄装备紫色装备数量
    EquipOrangeNum = 7,       // 英雄装备橙色装备数量
    SkillLevelUpNum = 8,      // 技能升级数量
    EnemyKillNum = 9,     // 击杀总敌人数量
    EnemyKillNum_shishigui = 10, // 击杀腐烂的狮食鬼
    EnemyKillNum_huofa = 11, // 击杀火法
    EnemyKillNum_leifa = 12, // 击杀雷法
    EnemyKillNum_dunbing = 13, // 击杀盾兵
    EnemyKillNum_xiaoshou = 14, // 击杀小手
    EnemyKillNum_yingmo = 15, // 击杀阴魔
    EnemyKillNum_niutou = 16, // 击杀牛头
    EnemyKillNum_jiansheng = 17, // 击杀剑圣
    EnemyKillNum_terry = 18, // 击杀泰瑞
    EnemyKillNum_king = 19, // 击杀国王
    EnemyKillNum_nvwang = 20, // 击杀女王
    EnemyKillNum_shenqiang = 21, // 击杀神枪
    SumDamage = 22,          // 总输出伤害值
    SumDamageTake = 23,         // 总承受伤害
    SumCoinGet = 24,          // 总获得金币
    SumCoinUse = 25,     // 总花费金币
    SumStarGet = 26,      // 总获得星级
}
