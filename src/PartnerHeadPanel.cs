/*
 * Head panel for a partner in battle, showing level, an HP bar with a "/max" label, buffs, a VIP
 * marker, and an energy bar split over segment progress bars. SetEnergyRange must run before
 * SetEnergy, because it computes the per-segment value that SetEnergy divides by.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartnerHeadPanel : MonoBehaviour 
{
    public Text mLevelText;
    public Text mFightPoint;
    public ProgressWithGradient mHpProgress;
    public Text mHpValueLeft;
    public Text mHpValueTotal;
    public BuffDisplay mBuffDisplay;
    public ProgressSample[] mEnergys;
    public GameObject mVipTip;

    private float m_EnergyPerValue;


    void Awake()
    {
        mFightPoint.gameObject.SetActive(false);
    }

    public void SetBaseInfo(Partner partner)
    {
        if(partner == null)
        {
            return;
        }
        mLevelText.text = partner.mRoleBase.Level.ToString();
    }

    public void SetHpRange(int max, int min = 0)
    {
        mHpProgress.SetRange(min, max);
        mHpValueTotal.text = "/" + max.ToString();
    }

    public void SetHpValue(int value)
    {
        mHpProgress.SetValue(value);
        mHpValueLeft.text = value.ToString();
    }
    public void DisplayBuff(Role target)
    {
        mBuffDisplay.Display(target);
    }

    public void SetEnergyRange(int max, int min = 0)
    {
        // Segments get consecutive equal ranges: max 100 over 4 segments gives 0–25, 25–50, 50–75
        // and 75–100, all filled.
        m_EnergyPerValue = (float)max / mEnergys.Length;
        for (int i = 0; i < mEnergys.Length; i++)
        {
            float minSection = m_EnergyPerValue * i;
            float maxSection = m_EnergyPerValue * (i + 1);
            mEnergys[i].SetRange(minSection, maxSection);
            mEnergys[i].SetFull();
        }
    }

    public void SetEnergy(int value)
    {
        // With 25 per segment, value 60 gives 2 full segments, segment 2 set to 60 within 50–75,
        // and segment 3 empty. Value 100 fills all four.
        int fillNum = (int)Mathf.Floor(value / m_EnergyPerValue);
        for (int i = 0; i < mEnergys.Length; i++)
        {
            if (i < fillNum)
                mEnergys[i].SetFull();
            else if (i == fillNum)
            {
                mEnergys[i].SetValue(value);
            }
            else if (i > fillNum)
                mEnergys[i].SetEmpty();
        }
    }

    public void ShowVipTip(bool isVip)
    {
        mVipTip.SetActive(isVip);
    }
}
