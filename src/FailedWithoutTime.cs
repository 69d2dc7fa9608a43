/*
 * Failure panel whose confirm button sends the player back to the lobby through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailedWithoutTime : MonoBehaviour
{
    public Button mConfirm;

    void Awake()
    {
        EventTriggerListener.Get(mConfirm.gameObject).onClick = OnConfirmClick;
    }

    void OnConfirmClick(GameObject go)
    {
        ToolUtility.ChangeScene(-1, Global.LobbyScene, "Loading");
    }
}
