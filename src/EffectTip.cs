/*
 * Shows short-lived icon tips under this object's RectTransform, reached through a static instance
 * set in Awake. Each Display call discards the first tracked tip, then creates an EffectTipItem
 * from the battle UI resources and hands it the sprite and this owner. The item fades itself out
 * and calls RemoveItem, which untracks and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectTip : MonoBehaviour 
{
    private static EffectTip instance;
    private List<EffectTipItem> itemList = new List<EffectTipItem>();

    public static EffectTip Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        itemList.Clear();
    }

    public void Display(string iconName)
    {
        if (itemList.Count > 0)
        {
            //删除第一个
            RemoveItem(itemList[0]);
        }

        // New tips start 120 units above the anchor. If the prefab is missing nothing is created,
        // and a created object without an EffectTipItem is never tracked.
        GameObject itemPref = BattleResMgr.Instance.GetUIGameobject("EffectTipItem");
        if (itemPref != null)
        {
            GameObject itemGO = Instantiate(itemPref);
            RectTransform rt = itemGO.GetComponent<RectTransform>();
            rt.SetParent(GetComponent<RectTransform>());
            rt.anchoredPosition = new Vector2(0f, 120f);
            rt.localScale = Vector3.one;
            rt.localEulerAngles = Vector3.zero;
            EffectTipItem item = itemGO.GetComponent<EffectTipItem>();
            if (item != null)
            {
                itemList.Add(item);
                item.Init(BattleResMgr.Instance.GetUISprite(iconName), this);
            }
        }
    }

    public void RemoveItem(EffectTipItem item)
    {
        if (item != null)
        {
            itemList.Remove(item);
            Destroy(item.gameObject);
        }
    }

	void Update () 
    {
	}
}
