/*
 * Keeps the ids of gift codes already redeemed and checks a code string against DataCache. The
 * result is empty, unknown, already used, expired or valid, checked in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserECode  {

	public List<int> obsoleteList = new List<int>();  //已经使用的礼包码

	public UserECode()
    {

    }

	public void Clear()
    {
        obsoleteList.Clear();
    }

	/// <summary>
	/// An id already in the list is not added again, so each redeemed id appears at most once.
	/// </summary>
	public void Add(int codeId)
    {
        if (!obsoleteList.Contains(codeId))
        {
            obsoleteList.Add(codeId);
        }
    }


	public ECodeResult CheckValid(string code)
    {
        if(string.IsNullOrEmpty(code))
        {
            return ECodeResult.NullOrEmpty;
        }

        // A returned id of 0 is treated as no such code.
        int id = DataCache.GetIdByECode(code);
        if(id == 0)
        {
            return ECodeResult.NotExist;
        }

        if (obsoleteList.Contains(id))
        {
            return ECodeResult.HasUsed;
        }
		
		DataGiftCode data = DataCache.GetECodeDataById(id);
		System.DateTime now = System.DateTime.Now;
		// data.time is parsed with Convert.ToDateTime and compared with local time. The code is
		// overdue once that moment is earlier than now, and an exactly equal time still counts as
		// valid.
		if(System.Convert.ToDateTime(data.time).CompareTo(now) < 0)
		{
			return ECodeResult.OverDue;
		}
		
        return ECodeResult.Valid;
    }

}
