/*
 * Sets up a battle for a dungeon id. It asks PlayerSelf for the hero ids to field, passing the
 * trial flag from the DataFuben row, and adds one Partner per id to the client's RoleManager. The
 * first hero is a MainRole and becomes the controlled one.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗模式：按副本id创建出战英雄
/// </summary>
public class BattleMode : GameMode
{
    public int mSceneId;

    public BattleMode(int sceneId)
    {
        mSceneId = sceneId;
        DataFuben fb = DataCache.GetFubenById(sceneId);
        // An unknown id counts as a normal dungeon that is not a trial.
        bool shiwan = fb != null && fb.shiwan;
        List<int> ids = PlayerSelf.Instance.GetPartnerIdsForFight(shiwan);
        RoleManager roleManager = GameSystem.Instance.mClient.mRoleManager;
        for (int i = 0; i < ids.Count; i++)
        {
            Partner partner = (i == 0) ? new MainRole() : new Partner();
            // EIds run 1, 2, 3 and so on, so the first hero gets EId 1, which CtrlEId is set to
            // below.
            partner.EId = i + 1;
            partner.HeroId = ids[i];
            //试玩英雄为1级
            partner.mRoleBase.Level = shiwan ? 1 : PlayerSelf.Instance.GetPartnerInfo(ids[i]).Level;
            // HP starts equal to MaxHP, so every hero enters at full health.
            partner.MaxHP = partner.HP = DataCache.GetHeroById(ids[i]).hp;
            roleManager.AddPartner(partner);
        }
        if (ids.Count > 0)
        {
            PlayerSelf.Instance.CtrlEId = 1;
        }
    }

    /// <summary>
    /// 放弃战斗，上报失败
    /// </summary>
    public void FightFailedGiveUp()
    {
        TDController.Instance.missionFail(mSceneId.ToString(), "放弃");
    }

    /// <summary>
    /// 复活所有英雄，血量回满
    /// </summary>
    public void Revive()
    {
        foreach (Partner partner in GameSystem.Instance.mClient.mRoleManager.mPartners)
        {
            partner.HP = partner.MaxHP;
        }
    }
}
