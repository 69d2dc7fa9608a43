/*
 * Pause overlay whose continue and exit buttons both reset the time scale to 1, resume music if
 * switched on, and hide the menu. Exit also reports the battle as given up and loads the lobby.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour 
{
    public Animation mAni;
    public Button mContinue;
    public Button mEixtToMenu;

    void Awake()
    {
        EventTriggerListener.Get(mContinue.gameObject).onClick = OnContinueClick;
        EventTriggerListener.Get(mEixtToMenu.gameObject).onClick = OnExitToMenuClick;
    }

    /// <summary>
    /// Continue is shown again on each opening, so HideContinueBtn lasts only for the current
    /// showing.
    /// </summary>
    void OnEnable()
    {
        mContinue.gameObject.SetActive(true);
    }

    public void HideContinueBtn()
    {
        mContinue.gameObject.SetActive(false);
    }

    void OnContinueClick(GameObject go)
    {
        Global.TimeScale = 1;
        Time.timeScale = Global.TimeScale;
        if (Global.BGMSwitch)
        {
            AudioManager.Instance.ResumeBGM();
        }
        gameObject.SetActive(false);
    }

    void OnExitToMenuClick(GameObject go)
    {
        // Time.timeScale carries over into the next scene, so it is reset before leaving.
        Global.TimeScale = 1;
        Time.timeScale = Global.TimeScale;
        if (Global.BGMSwitch)
        {
            AudioManager.Instance.ResumeBGM();
        }
        gameObject.SetActive(false);
        ToolUtility.GetBattleMode().FightFailedGiveUp();  //上报失败
        ToolUtility.ChangeScene(-1, Global.LobbyScene, "Loading");
    }
}
