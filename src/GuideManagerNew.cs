using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 新手指引：窗口打开时显示它第一条未显示过的指引。
/// </summary>
public class GuideManagerNew
{
    private static GuideManagerNew instance;
    private HashSet<int> mShownIds = new HashSet<int>();

    public static GuideManagerNew Instance
    {
        get
        {
            if (instance == null)
                instance = new GuideManagerNew();
            return instance;
        }
    }

    public void OnUIActive(string uiName)
    {
        foreach (DataGuideNew row in DataCache.GetGuideMap().Values)
        {
            // Add returns false for ids already shown, so each guide appears once per process;
            // shown ids are kept only in memory.
            if (row.uiName == uiName && mShownIds.Add(row.id))
            {
                Transform target = GameObject.Find(uiName).transform.Find(row.target);
                FunctionUtility.ShowGuide(target.gameObject, new GuideItemNew(row));
                // At most one guide per window activation.
                return;
            }
        }
    }
}
