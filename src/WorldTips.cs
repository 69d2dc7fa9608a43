/*
 * Exposes the last awoken instance statically, so other code can hide its text without a
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 世界提示，在 PopupRoot 下；打开窗口时隐藏。
/// </summary>
public class WorldTips : MonoBehaviour
{
    public static WorldTips Instance;
    public Text mText;

    void Awake()
    {
        Instance = this;
    }

    public void Hide()
    {
        mText.gameObject.SetActive(false);
    }
}
