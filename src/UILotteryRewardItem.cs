/*
 * One entry in the reward dialog: init shows a reward's icon, count and name, and Flash plays a
 * level-up effect on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryRewardItem : MonoBehaviour
{
    public Image icon;
    public Text num;
    public Text name1;

    public void init(DataRoulette data)
    {
        gameObject.SetActive(true);
        icon.sprite = BattleResMgr.Instance.GetUISprite(data.icon);
        num.text = "x" + data.num;
        name1.text = data.name;
    }

    public void Flash()
    {
        // Each call instantiates a new effect under the item, positioned at the icon.
        var effMod = BattleResMgr.Instance.GetCharacterEffect("fx_ui/eff_levelup2");
        var effGo = Instantiate<GameObject>(effMod);
        var t = effGo.transform;
        t.SetParent(transform);
        t.localScale = Vector3.one;
        t.localEulerAngles = Vector3.zero;
        t.localPosition = icon.transform.localPosition;
        t.name = "eff_flash";
        t.gameObject.SetActive(true);
        t.GetComponent<Animator>().Play("fx_LevelUp");
    }

    // Use this for initialization
    void Start()
    {

    }
}
