/*
 * Drives the countdown label for the online-time gift. fresh reads the current gift step and
 * remaining seconds from PlayerSelf. It then either shows a claim prompt or starts OnlineTimer and
 * shows the time as mm:ss. While needClick is true, Update polls the timer and refreshes the
 * label. When the timer runs out, it zeroes the stored timer, calls fresh again and saves.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIOnlineSumTime : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other code can reach the most recently awakened instance.
    /// </summary>
    public static UIOnlineSumTime Instance;
    public Text timeCountdown;

    private float lastTime = 0;
    public bool needClick = false;

    #region 初始化
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        this.fresh();
    }
    #endregion
    private float deltaTime = 0;
    public void fresh()
    {
        int index = PlayerSelf.Instance.mNewActivityOnlineGiftStep;
        int val = PlayerSelf.Instance.mCurOnlineGiftTimer;
        // A step of -1 means today's gifts are used up. The lookup below still runs with key -1.
        if (index == -1)
        {
            timeCountdown.text = "<color=#FF0000FF>明天再领</color>";
            needClick = false;
        }
        DatatimeGift giftlist;
        if (DataCache.timeGiftMap.TryGetValue(index, out giftlist)==true)
        {


            // A remaining time of zero or less means the gift is ready. The timer is stopped and
            // polling is turned off.
            if (val <= 0)
            {
                OnlineTimer.instance.Stop();
                needClick = false;

                timeCountdown.text = "<color=#00FF00FF>领取奖励</color>";
            }
            else
            {
                needClick = true;
                this.lastTime = val;
                OnlineTimer.instance.Ready(this.lastTime);
                // For example, a val of 125 seconds gives m = 125, which is shown as 02:05.
                int m = Mathf.FloorToInt(lastTime);
                timeCountdown.text = string.Format("<color=#00FF00FF>{0:00}:{1:00}</color>", m / 60, m % 60);
            }
        }
        else
        {
            // When the step has no entry in timeGiftMap, the step is set to -1 and persisted, so
            // later calls take the exhausted path.
            index = -1;
            PlayerSelf.Instance.mNewActivityOnlineGiftStep = index;
            PlayerSelf.Instance.Save();
        }
    }


    void Update()
    {
        if (needClick == true)
        {
            deltaTime += Time.deltaTime;
            // The timer is read at most about ten times a second instead of every frame.
            if (deltaTime > 0.1f)
            {
                deltaTime = 0;
                int mtime = OnlineTimer.instance.getTime();
                if (mtime <= 0)
                {
                    needClick = false;
                    // The timer is cleared before fresh runs, so fresh takes the val <= 0 branch
                    // and shows the claim prompt.
                    PlayerSelf.Instance.mCurOnlineGiftTimer = 0;
                    this.fresh();
                    PlayerSelf.Instance.Save();
                }
                else
                {
                    timeCountdown.text = string.Format("<color=#00ff00ff>{0:00}:{1:00}</color>", mtime / 60, mtime % 60);
                }
            }
        }
    }
}
