/*
 * One slot on the wheel. init works out which DataRoulette row the slot offers, stores it in mData
 * for UILottery's draws, and fills in the icon, count and name. UILottery toggles the highlight as
 * the wheel steps, and flash plays a level-up effect on the landing slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryItem : MonoBehaviour
{
    public Image ImgIsRarity;
    public Image ImgIcon;
    public Text TxtName;
    public Text TxtNum;
    public Image ImgHighLight;

    public DataRoulette mData;
    public void init(DataRoulette data)
    {
        // A rare row is followed along nextId while its partner is already owned, or while the
        // partner Global.BianNId already has its equipment, so the slot shows the first reward
        // still missing. Any other type, or a row not yet owned, ends the walk.
        if (data.isRarity)
        {
            var isLastDataEnd = false;
            while (!isLastDataEnd)
            {
                if (data.rouletteType == (int)DataRouletteType.Partner)
                {
                    var isHasTargetPartner = PlayerSelf.Instance.HasTargetPartner(int.Parse(data.rouletteId));
                    if (isHasTargetPartner)
                    {
                        data = DataCache.RouletteMap[data.nextId];
                    }
                    else
                    {
                        isLastDataEnd = true;
                    }
                }
                else if (data.rouletteType == (int)DataRouletteType.Equip)
                {
                    var isBianNHasEquips = PlayerSelf.Instance.GetPartnerInfo(Global.BianNId).CheckHasTargetEquip(int.Parse(data.rouletteId));
                    if (isBianNHasEquips)
                    {
                        data = DataCache.RouletteMap[data.nextId];
                    }
                    else
                    {
                        isLastDataEnd = true;
                    }
                }
                else
                {
                    isLastDataEnd = true;
                }
            }
        }
        mData = data;
        // The highlight object stays active; highLight and unLight toggle only its Image.
        ImgHighLight.gameObject.SetActive(true);
        ImgHighLight.enabled = false;
        ImgIsRarity.enabled = data.isRarity;
        Debug.Log("itemIcon:" + data.icon);
        ImgIcon.sprite = BattleResMgr.Instance.GetUISprite(data.icon);
        TxtNum.text = "X" + data.num;
        TxtName.text = data.name;
    }

    public void highLight()
    {
        ImgHighLight.enabled = true;
    }

    public void flash()
    {
        // The effect is created once under the slot as eff_flash and reused by later calls.
        var eff = transform.FindChild("eff_flash");
        if (eff == null)
        {
            var effRes = Resources.Load("Perfabs/Effects/fx_ui/eff_levelup2") as GameObject;
            var effGo = Instantiate<GameObject>(effRes);
            eff = effGo.transform;
            eff.SetParent(transform);
            eff.localScale = Vector3.one;
            eff.localEulerAngles = Vector3.zero;
            eff.localPosition = ImgIcon.transform.parent.localPosition;
            eff.name = "eff_flash";
        }

        eff.gameObject.SetActive(true);
        eff.GetComponent<Animator>().Play("fx_LevelUp");
    }

    public void unLight()
    {
        ImgHighLight.enabled = false;
    }

    // Use this for initialization
    void Start()
    {

    }
}
