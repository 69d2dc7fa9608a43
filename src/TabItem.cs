using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 充值界面的页签
/// </summary>
public class TabItem : MonoBehaviour
{
    public Text mTip;
    public GameObject mSelected;
    public Button mTabBtn;

    private int mIndex;
    private UIRecharge mParent;

    void Awake()
    {
        // The listener is added once here, so Init can run repeatedly without stacking listeners.
        mTabBtn.onClick.AddListener(OnTabClick);
    }

    public void Init(string tip, int index, GameObject parent, bool showTip)
    {
        mIndex = index;
        // parent must carry UIRecharge, and Init must run before the first click.
        mParent = parent.GetComponent<UIRecharge>();
        mTip.text = tip;
        mTip.gameObject.SetActive(showTip);
        SetSelectedState(false);
    }

    public void SetSelectedState(bool selected)
    {
        mSelected.SetActive(selected);
    }

    private void OnTabClick()
    {
        mParent.OnTabClick(mIndex);
    }
}
