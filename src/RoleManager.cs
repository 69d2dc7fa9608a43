using System.Collections.Generic;

public class RoleManager
{
    public MainRole mMainRole;
    public List<Partner> mPartners = new List<Partner>();

    public void AddPartner(Partner partner)
    {
        mPartners.Add(partner);
        // The last MainRole added becomes mMainRole.
        if (partner is MainRole)
        {
            mMainRole = (MainRole)partner;
        }
    }

    public Role GetRoleById(int eid)
    {
        return mPartners.Find(p => p.EId == eid);
    }

    public Partner GetCurControlPartner()
    {
        // Matches PlayerSelf.CtrlEId, which is not saved; null if no partner has that EId.
        return mPartners.Find(p => p.EId == PlayerSelf.Instance.CtrlEId);
    }

    public Partner GetPartnerById(int heroId)
    {
        return mPartners.Find(p => p.HeroId == heroId);
    }
}
