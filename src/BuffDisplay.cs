/*
 * Rebuilds the buff icons under this object for a role: it destroys the old children and adds one
 * Image per buff id whose type is not None.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 头像下的buff图标列
/// </summary>
public class BuffDisplay : MonoBehaviour
{
    public void Display(Role role)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount and the indices stay
            // stable during this loop.
            Destroy(transform.GetChild(i).gameObject);
        }
        foreach (int id in role.mBuffIds)
        {
            DataBuff buff = DataCache.GetBuffById(id);
            if ((BuffType)buff.BuffType != BuffType.None)
            {
                GameObject go = new GameObject(buff.tipIcon);
                go.transform.SetParent(transform);
                go.AddComponent<Image>().sprite = BattleResMgr.Instance.GetUISprite(buff.tipIcon);
            }
        }
    }
}
