using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 系统提示，在 PopupRoot 下；新的提示替换旧的。
/// </summary>
public class SystemTip : MonoBehaviour
{
    public static SystemTip Instance;
    public Text mText;

    void Awake()
    {
        Instance = this;
        mText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 延迟 delay 秒后显示 text，持续 seconds 秒。
    /// </summary>
    public void Display(string text, float seconds, float delay)
    {
        // Stopping pending coroutines first lets a new tip cancel a delayed or showing one instead
        // of both running.
        StopAllCoroutines();
        mText.gameObject.SetActive(false);
        StartCoroutine(DoDisplay(text, seconds, delay));
    }

    private IEnumerator DoDisplay(string text, float seconds, float delay)
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 holds the tip.
        yield return new WaitForSeconds(delay);
        mText.text = text;
        mText.gameObject.SetActive(true);
        yield return new WaitForSeconds(seconds);
        mText.gameObject.SetActive(false);
    }
}
