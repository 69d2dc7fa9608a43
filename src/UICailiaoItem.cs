using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励列表里的一个道具格子
/// </summary>
public class UICailiaoItem : MonoBehaviour
{
    public Image icon;
    public Text num;
    public Text name1;

    public void init(int id, int count)
    {
        // Activates itself because the template it is copied from stays hidden.
        gameObject.SetActive(true);
        DataProps data = DataCache.GetPropsById(id);
        icon.sprite = BattleResMgr.Instance.GetUISprite(data.icon);
        num.text = "x" + count;
        name1.text = data.name;
    }
}
