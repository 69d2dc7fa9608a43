using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Stage list: one button per stage, copied from the hidden m_StageItem; a button starts its stage.
/// </summary>
public class UIFBSelect : UIWindow
{
    public Button m_CloseBtn;
    public GameObject m_StageRoot;
    public Button m_StageItem;

    public override void InitWindowOnAwake()
    {
        windowId = WindowID.WindowID_FBSelect;
        windowType = WindowType.Normal;

        m_CloseBtn.onClick.AddListener(DoHideUI);
    }

    /// <summary>
    /// data is the chapter; null means chapter 1.
    /// </summary>
    public void InitData(object data)
    {
        ShowStages(DataCache.GetAllFubenIdByChapter(data == null ? 1 : (int)data), 0);
    }

    /// <summary>
    /// The button of markId shows its Mark child. Each button is named after its stage id.
    /// </summary>
    protected void ShowStages(List<int> ids, int markId)
    {
        for (int i = 0; i < m_StageRoot.transform.childCount; i++)
        {
            Destroy(m_StageRoot.transform.GetChild(i).gameObject);
        }
        foreach (int fbId in ids)
        {
            GameObject go = Instantiate(m_StageItem.gameObject);
            go.transform.SetParent(m_StageRoot.transform);
            go.name = fbId.ToString();
            go.GetComponent<Text>().text = DataCache.GetFubenById(fbId).name;
            go.transform.Find("Mark").gameObject.SetActive(fbId == markId);
            go.GetComponent<Button>().onClick.AddListener(() => { OnStageClick(fbId); });
            go.SetActive(true);
        }
    }

    private void OnStageClick(int fbId)
    {
        UIWindowManager.Instance.HideUIWindow(WinId);
        ToolUtility.ChangeScene(fbId, Global.FightScene);
    }
}
