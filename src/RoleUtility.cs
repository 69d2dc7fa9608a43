/*
 * Static lookups for the main role and for partners through GameSystem's client role manager, plus
 * two checks based on PlayerSelf partner data.
 */
using UnityEngine;

public class RoleUtility  {

	
    public RoleUtility()
    {

    }
	
    public static MainRole GetMainRole()
    {
        MainRole main = null;
        // Each lookup returns null when the client or its role manager is null, instead of reading
        // through them.
        if(GameSystem.Instance.mClient != null
            && GameSystem.Instance.mClient.mRoleManager != null)
        {
            main = GameSystem.Instance.mClient.mRoleManager.mMainRole;
        }
        return main;
    }

    public static Partner GetCurControlPartner()
    {
        Partner partner = null;
        if (GameSystem.Instance.mClient != null
            && GameSystem.Instance.mClient.mRoleManager != null)
        {
            partner = GameSystem.Instance.mClient.mRoleManager.GetCurControlPartner();
        }
		return partner;
    }

    public static Partner GetTargetPartner(int id)
    {
        Partner partner = null;
        if(GameSystem.Instance.mClient != null
            && GameSystem.Instance.mClient.mRoleManager != null)
        {
            partner = GameSystem.Instance.mClient.mRoleManager.GetPartnerById(id);
        }
        return partner;
    }
	
	/// <summary>
	/// True only for a non-null Partner whose EId equals PlayerSelf.Instance.CtrlEId. A Role that
	/// is not a Partner returns false even when its EId matches.
	/// </summary>
	public static bool IsCurControlPartner(Role target)
	{
        if(target == null)
        {
            return false;
        }
        Partner partner = target as Partner;
        if(partner == null)
        {
            return false;
        }
		if(target.EId == PlayerSelf.Instance.CtrlEId)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// Returns the highest Level in PlayerSelf.Instance.mPartners, so levels 3, 7 and 5 give 7. An
    /// empty list gives 0.
    /// </summary>
    public static int GetPartnersMaxLevel()
    {
        int level = 0;
        foreach(PartnerInfo info in PlayerSelf.Instance.mPartners)
        {
            if(level < info.Level)
            {
                level = info.Level;
            }
        }
        return level;
    }
}
