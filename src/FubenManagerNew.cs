/*
 * Records the state of each dungeon by id; GetFubenItem returns null for an id with no entry, so
 * callers must handle null.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家的副本进度，按副本 id 记录
/// </summary>
public class FubenManagerNew
{
    public enum FBState
    {
        Open,
        Passed,
    }

    public class FubenItem
    {
        public FBState state;
    }

    public Dictionary<int, FubenItem> mFubenItems = new Dictionary<int, FubenItem>();

    public FubenItem GetFubenItem(int fbId)
    {
        FubenItem item;
        mFubenItems.TryGetValue(fbId, out item);
        return item;
    }
}
