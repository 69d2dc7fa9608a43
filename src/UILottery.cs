/*
 * Runs the 14-slot lottery wheel window. It loads the luck count and the weekly spin count from
 * PlayerSelf, fills the slot items from DataCache.RouletteMap, and on a purchase draws, grants and
 * saves the results before any animation. A single purchase goes through the roulette and rotate
 * coroutines, which step the highlight with refresh. The multi purchase draws five results at
 * once, with no wheel motion and a staggered reward dialog. Both paths raise the luck count on
 * each draw, reset it to zero after a rare result, and call OnShow 0.5 s later to rebuild the
 * window from saved data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UILottery : UIWindow
{
    /// <summary>
    /// Set in InitWindowOnAwake; the reward boxes reach this window through it.
    /// </summary>
    private static UILottery _instance;
    public static UILottery Instance
    {
        get
        {
            return _instance;
        }
    }

    #region UI定义

    public Text TxtDiamondNum;
    public Text TxtTimeCount;
    public Text TxtLuckPoint;
    public Text TxtRoTimes;
    public Button BtnBuyOnce;
    public Button BtnBuyMulty;
    public Button BtnRule;
    public Button BtnDiamond2Gold;
    public Button BtnClose;
    public Image ImgLuckStone;

    public GameObject UILotteryRule;

    public UILotteryBoxRewardPop uiLotteryBoxReward;
    public UILotteryRewradDlg uiLotteryRewardDlg;
    public UILotteryNoMoneyTips uiLotteryNoMoneyTips;

    #endregion

    /// <summary>
    /// Maps slot positions 0..13 to their items, keyed by the number after the first underscore in
    /// the child's name, minus one.
    /// </summary>
    private Dictionary<int, UILotteryItem> roulettes = new Dictionary<int, UILotteryItem>();
    public List<UILotteryRewardBox> uiLotteryRewardBoxes;
    /// <summary>
    /// True while one rotate animation runs; roulette also waits on it between spins.
    /// </summary>
    private bool isRotating = false;
    /// <summary>
    /// True for a whole single-purchase sequence, and makes both buy buttons refuse to start
    /// another.
    /// </summary>
    private bool hasRotating = false;
    /// <summary>
    /// Peak factor of the slot-step rate in rotate; rotateMaxTime is the length, in real seconds,
    /// of both the speed-up and the slow-down phases.
    /// </summary>
    private float rotateMaxSpeed = 15f;
    private float rotateMaxTime = 2f;
    /// <summary>
    /// The highlighted slot, 0..13. refresh wraps it at 14, and it is saved as lastRouletteIndex.
    /// </summary>
    private int lastRoateIndex = 0;
    private UILotteryItem mCurHighLightItem;
    /// <summary>
    /// Luck count used for the probability lookup; it is raised by one before each draw and reset
    /// to 0 after a rare result.
    /// </summary>
    private int _mCurLuckNum = 0;

    public int mLuckNum
    {
        get { return _mCurLuckNum; }
        private set { _mCurLuckNum = value; }
    }

    /// <summary>
    /// Spins this week, saved as LottoryTimes, which the reward boxes read as their points.
    /// </summary>
    private int _mCurRouletteTimes = 0;

    public int mRouletteTimes
    {
        get { return _mCurRouletteTimes; }
        private set { _mCurRouletteTimes = value; }
    }

    /// <summary>
    /// Clears the spin flags because disabling the object stops the running coroutines, which would
    /// otherwise leave them set and lock the buy buttons.
    /// </summary>
    private void OnEnable()
    {
        hasRotating = false;
        isRotating = false;
        lastRoateIndex = 0;
        // Subscribed only while enabled; OnDisable removes the handler again.
        DelegateEventHandle.OnResUpdate += OnResUpdate;
    }

    private void OnDisable()
    {
        DelegateEventHandle.OnResUpdate -= OnResUpdate;
    }

    private void OnResUpdate()
    {
        TxtDiamondNum.text = PlayerSelf.Instance.Diamond.ToString();
    }

    private bool inited = false;

    private void setLuckNum(int num)
    {
        TxtLuckPoint.text = num.ToString();
        // Adds 4 to both sides so the stone never shows empty: 0 gives 4/(MaxLuckNum+4), and
        // MaxLuckNum gives exactly 1.
        var v = (float)(num + 4) / (Global.MaxLuckNum + 4);

        ImgLuckStone.material.SetFloat("_Progress", v);
    }

    private void setRouletteTimes(int times)
    {
        TxtRoTimes.text = times.ToString();
    }

    /// <summary>
    /// Writes the in-memory counters to PlayerSelf and saves them; -1 keeps the stored wheel
    /// position. The boxes are refreshed because LottoryTimes decides their state.
    /// </summary>
    private void saveLuckData(int index = -1)
    {
        PlayerSelf.Instance.LottoryLuckNum = mLuckNum;
        if (index != -1)
            PlayerSelf.Instance.lastRouletteIndex = index;
        PlayerSelf.Instance.LottoryTimes = mRouletteTimes;
        PlayerSelf.Instance.LottoryLastTime = DateTime.Now;
        PlayerSelf.Instance.Save();
        foreach (var box in uiLotteryRewardBoxes)
        {
            box.refreshBox();
        }
    }

    /// <summary>
    /// Rebuilds the window from saved data each time it is shown, and again after every purchase
    /// through Invoke.
    /// </summary>
    public override void OnShow()
    {
        // Outside the saved week, the spin count and the box claim mask restart at zero, so the
        // boxes can be claimed again.
        if (!checkSameWeek(PlayerSelf.Instance.LottoryLastTime))
        {
            PlayerSelf.Instance.LottoryLastTime = DateTime.Now;
            PlayerSelf.Instance.LottoryTimes = 0;
            PlayerSelf.Instance.LottoryTimesUsed = 0;
            PlayerSelf.Instance.Save();
        }
        mLuckNum = PlayerSelf.Instance.LottoryLuckNum;
        mRouletteTimes = PlayerSelf.Instance.LottoryTimes;

        setLuckNum(mLuckNum);
        setRouletteTimes(mRouletteTimes);

        lastRoateIndex = PlayerSelf.Instance.lastRouletteIndex;
        TxtTimeCount.text = getLastTime();

        // Works on a copy of the material so setting _Progress does not change the shared asset;
        // each call copies the current material again and destroys the copy made before.
        Material oldMaterial = ImgLuckStone.material;
        ImgLuckStone.material = ToolUtility.DuplicateMaterial(oldMaterial);
        Destroy(oldMaterial);

        // Cleared first because InitWindowOnAwake already filled the map and Add throws on a
        // duplicate key. Example: a child named item_3 goes to slot 2.
        roulettes.Clear();
        foreach (var item in this.GetComponentsInChildren<UILotteryItem>())
        {
            int key = int.Parse(item.name.Split('_')[1]);
            roulettes.Add(key - 1, item);
        }

        // Rows with rouletteIndex 0 are skipped; index n initializes slot n-1.
        foreach (var data in DataCache.RouletteMap.Values)
        {
            if (data.rouletteIndex == 0) continue;
            roulettes[data.rouletteIndex - 1].init(data);
        }

        // Seeds the current item so that refresh(false) can unlight it and light the saved
        // position.
        mCurHighLightItem = roulettes[lastRoateIndex];

        OnResUpdate();

        refresh(false);
        inited = true;
        GuideManagerNew.Instance.OnUIActive(name);
    }

    /// <summary>
    /// Luck as a 0..1 fraction of MaxLuckNum, capped at 1; unlike setLuckNum, it has no offset.
    /// </summary>
    public float mLuckStonePercent
    {
        get
        {
            var v = (float)_mCurLuckNum / Global.MaxLuckNum;
            return v > 1 ? 1 : v;
        }
    }

    /// <summary>
    /// Runs once: it registers the instance and the button handlers, fills the slot map, and does
    /// the same data setup as OnShow.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        _instance = this;
        windowId = WindowID.WindowID_Roulette;
        windowType = WindowType.Normal;

        if (!checkSameWeek(PlayerSelf.Instance.LottoryLastTime))
        {
            PlayerSelf.Instance.LottoryLastTime = DateTime.Now;
            PlayerSelf.Instance.LottoryTimes = 0;
            PlayerSelf.Instance.LottoryTimesUsed = 0;
            PlayerSelf.Instance.Save();
        }
        mLuckNum = PlayerSelf.Instance.LottoryLuckNum;
        mRouletteTimes = PlayerSelf.Instance.LottoryTimes;

        setLuckNum(mLuckNum);
        setRouletteTimes(mRouletteTimes);

        lastRoateIndex = PlayerSelf.Instance.lastRouletteIndex;
        TxtTimeCount.text = getLastTime();

        // The original material is not destroyed here; OnShow destroys this copy when it makes its
        // own.
        ImgLuckStone.material = ToolUtility.DuplicateMaterial(ImgLuckStone.material);
        windowId = WindowID.WindowID_Roulette;
        windowType = WindowType.Normal;
        foreach (var item in this.GetComponentsInChildren<UILotteryItem>())
        {
            int key = int.Parse(item.name.Split('_')[1]);
            roulettes.Add(key - 1, item);
        }

        // BtnBuyOnce and BtnClose use EventTriggerListener, whose handlers receive the GameObject;
        // the other buttons pass a sender name to OnBtnClick.
        EventTriggerListener.Get(BtnBuyOnce.gameObject).onClick = BtnBuyOnceClick;
        BtnBuyMulty.onClick.AddListener(() => { OnBtnClick("BtnBuyMulty"); });
        BtnRule.onClick.AddListener(() => { OnBtnClick("BtnRule"); });
        BtnDiamond2Gold.onClick.AddListener(() => { OnBtnClick("BtnDiamond2Gold"); });
        EventTriggerListener.Get(BtnClose.gameObject).onClick = OnCloseClick;

        foreach (var data in DataCache.RouletteMap.Values)
        {
            if (data.rouletteIndex == 0) continue;
            roulettes[data.rouletteIndex - 1].init(data);
        }

        mCurHighLightItem = roulettes[lastRoateIndex];

        refresh(false);
        inited = true;
    }

    private string getLastTime()
    {
        // Counts down to next Monday, when checkSameWeek starts a new week; each field counts down
        // from its maximum, and seconds start at 60, not 59.
        var timeSpan = DateTime.Now.Subtract(DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)));
        // Example: on Wednesday at 10:15:20 the span is 2 days 10:15:20, which gives 4天13:44:40.
        var day = 6 - timeSpan.Days;
        var hour = 23 - timeSpan.Hours;
        var minutes = 59 - timeSpan.Minutes;
        var seconds = 60 - timeSpan.Seconds;

        return string.Format("{0}天{1:00}:{2:00}:{3:00}", day, hour, minutes, seconds);

    }

    /// <summary>
    /// Treats a week as Monday to Sunday by mapping Sunday from 0 to 7. Dates 7 or more days apart,
    /// or a last time in the future, count as different weeks. Otherwise the week is the same only
    /// if today's weekday is not earlier than the last one. Example: last Saturday (6), now Monday
    /// (1) two days later gives 1 &lt; 6, so a new week.
    /// </summary>
    private bool checkSameWeek(DateTime lastTime)
    {
        DateTime curTime = DateTime.Now;

        var lastDay = (int)lastTime.DayOfWeek;
        if (lastDay == 0) lastDay = 7;
        var currDay = (int)curTime.DayOfWeek;

        if (currDay == 0) currDay = 7;

        Debug.Log("lastDay:" + lastDay);

        var days = (curTime.Date - lastTime.Date).Days;
        if (days >= 7 || days < 0)
            return false;

        if (currDay >= lastDay)
        {
            Debug.Log("上次抽奖时间:" + lastDay + "今次抽奖时间:" + currDay);
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Called by UILotteryRewardBox with the box's row and its current state.
    /// </summary>
    public void showRewardPop(DataRouletteExBox data, BoxState state)
    {
        uiLotteryBoxReward.init(data, state);
    }

    /// <summary>
    /// BuyLottory(1) must succeed before the roulette coroutine draws and animates one result; on
    /// failure the no-money tip opens. The reward dialog and the box popup also call this with
    /// null.
    /// </summary>
    public void BtnBuyOnceClick(GameObject go)
    {
        if (hasRotating)
        {
            Debug.LogError("当前轮盘未完成旋转");
            return;
        }
        if (GameBrain.Instance.BuyLottory(1))
        {
            Debug.Log("购买成功，rotateOneTime");
            StartCoroutine(roulette(1));
        }
        else
        {
            uiLotteryNoMoneyTips.show();
            Debug.Log("购买失败");
        }
    }

    private void OnCloseClick(GameObject go)
    {
        AudioManager.Instance.PlayEffectAudio("close", 1);
        UIWindowManager.Instance.HideUIWindow(WinId);
    }

    public void OnBtnClick(string sender)
    {
        Debug.Log("sender:" + sender);
        switch (sender)
        {
            case "BtnBuyMulty":
                if (hasRotating)
                {
                    Debug.LogError("当前轮盘未完成旋转");
                    return;
                }
                // On success the five draws of GetRewardsImmediately follow at once.
                if (GameBrain.Instance.BuyLottory(2))
                {
                    GetRewardsImmediately();
                }
                else
                {
                    uiLotteryNoMoneyTips.show();
                    Debug.Log("购买失败");
                }
                break;
            case "BtnRule":
                UILotteryRule.SetActive(true);
                break;
            case "BtnDiamond2Gold":
                break;
        }
    }

    /// <summary>
    /// Draws five results with the same per-draw rules as roulette: raise luck and spin count,
    /// draw, reset luck on a rare result, grant, save, and re-init every slot, because a granted
    /// rare reward can change what a slot offers. The wheel does not move; the dialog reveals the
    /// rewards and OnShow re-syncs the window.
    /// </summary>
    private void GetRewardsImmediately()
    {
        var rewards = new List<DataRoulette>();
        for (int i = 1; i <= 5; i++)
        {
            mLuckNum++;
            mRouletteTimes++;
            var luckPos = getRandomIndex(mLuckNum);
            var data = roulettes[luckPos].mData;
            if (data.isRarity)
            {
                mLuckNum = 0;
            }

            GameBrain.Instance.GetRouletteReward(data);
            rewards.Add(data);
            saveLuckData(luckPos);
            foreach (var kv in DataCache.RouletteMap)
            {
                if (kv.Value.rouletteIndex == 0) continue;
                roulettes[kv.Value.rouletteIndex - 1].init(kv.Value);
            }
        }

        setLuckNum(mLuckNum);
        setRouletteTimes(mRouletteTimes);

        StartCoroutine(uiLotteryRewardDlg.PopShow(rewards.ToArray()));
        Invoke("OnShow", 0.5f);

    }

    /// <summary>
    /// Draws, grants and saves every result before animating, so the rewards are already stored
    /// even if the animation is cut short.
    /// </summary>
    public IEnumerator roulette(int times)
    {
        hasRotating = true;
        if (isRotating)
        {
            Debug.Log("正在抽奖");
            yield return null;
        }
        List<DataRoulette> rewardList = new List<DataRoulette>();
        List<int> luckPoses = new List<int>();
        List<int> tempLuckNums = new List<int>();
        for (int i = 0; i < times; i++)
        {
            var luckPos = 0;
            mLuckNum++;
            mRouletteTimes++;
            // Keeps the luck value from before any rare reset, so each spin displays the count its
            // draw used.
            tempLuckNums.Add(mLuckNum);
            luckPos = getRandomIndex(mLuckNum);
            luckPoses.Add(luckPos);
            var data = roulettes[luckPos].mData;
            if (data.isRarity)
            {
                mLuckNum = 0;
            }

            GameBrain.Instance.GetRouletteReward(data);
            rewardList.Add(data);
            saveLuckData(luckPos);
            foreach (var kv in DataCache.RouletteMap)
            {
                if (kv.Value.rouletteIndex == 0) continue;
                roulettes[kv.Value.rouletteIndex - 1].init(kv.Value);
            }
        }
        setRouletteTimes(mRouletteTimes);

        int rCount = 0;

        for (rCount = 0; rCount < times;)
        {
            // Waits for the previous rotate to clear isRotating. Setting isRotating here makes the
            // next pass wait even before rotate starts.
            while (isRotating)
            {
                yield return new WaitForSeconds(0.3f);
            }
            setLuckNum(tempLuckNums[rCount]);
            isRotating = true;
            StartCoroutine(rotate(luckPoses[rCount]));
            rCount++;
        }

        // Once the last rotate finishes, the dialog shows all rewards. hasRotating is cleared only
        // at this point, which re-enables purchases.
        while (isRotating || rCount != times)
        {

            yield return new WaitForSeconds(0.3f);
        }
        uiLotteryRewardDlg.show(rewardList.ToArray());

        hasRotating = false;
        Invoke("OnShow", 0.5f);
    }

    /// <summary>
    /// 获得一个key value 合式的随机数 like: 0~1 是1概率1,2~3概率2，4是3 需要自己去算概率加起来
    /// </summary>
    /// <param name="luckNum"></param>
    /// <returns></returns>
    private int getRandomIndex(int luckNum)
    {
        // Weights are scaled by 10000 and turned into a running total; a random number in
        // 1..floor(total) picks the first slot whose running total covers it. Example: weights 0.2,
        // 0.3, 0.5 give totals 2000, 5000, 10000, so 4321 picks slot 1.
        var probabilityList = new List<float>();
        var newValList = new List<float>();
        int index = -1;


        // One weight per slot 0..13, taken from the RouletteProbabilityMap row keyed by mLuckNum.
        var data = DataCache.RouletteProbabilityMap[mLuckNum];
        probabilityList.Add(data.probability1 * 10000);
        probabilityList.Add(data.probability2 * 10000);
        probabilityList.Add(data.probability3 * 10000);
        probabilityList.Add(data.probability4 * 10000);
        probabilityList.Add(data.probability5 * 10000);
        probabilityList.Add(data.probability6 * 10000);
        probabilityList.Add(data.probability7 * 10000);
        probabilityList.Add(data.probability8 * 10000);
        probabilityList.Add(data.probability9 * 10000);
        probabilityList.Add(data.probability10 * 10000);
        probabilityList.Add(data.probability11 * 10000);
        probabilityList.Add(data.probability12 * 10000);
        probabilityList.Add(data.probability13 * 10000);
        probabilityList.Add(data.probability14 * 10000);

        for (int i = 0; i < probabilityList.Count; i++)
        {
            float lastVal = 0;
            if (i > 0)
                lastVal = newValList[i - 1];
            newValList.Add(probabilityList[i] + lastVal);
            Debug.Log("index:" + i + " probability:" + newValList[i]);
        }
        var max = Mathf.FloorToInt(newValList[newValList.Count - 1]);
        Debug.Log("Max:" + max);
        // Random.Range with ints excludes max, so randomNum falls in 1..max; a float total such as
        // 9999.7 is floored to 9999.
        var randomNum = UnityEngine.Random.Range(0, max) + 1;
        Debug.Log("randomNum:" + randomNum);
        // Each slot owns the range (previous total, own total], so a slot with weight 0 is never
        // picked.
        for (int i = 0; i < newValList.Count; i++)
        {
            if (i == 0)
            {
                if (randomNum > 0 && randomNum <= newValList[i])
                    index = i;
            }
            else if (randomNum > newValList[i - 1] && randomNum <= newValList[i])
                index = i;
        }
        // Stays -1 only when the total is under 1, and callers then index the slot map with -1.
        return index;
    }

    /// <summary>
    /// Animates with real time in three phases: speed up over rotateMaxTime, slow down over
    /// rotateMaxTime, then step with a growing delay until the next step would land on luckPos. It
    /// lands with a final refresh and flash, then clears isRotating one second later so that
    /// roulette can start the next spin.
    /// </summary>
    public IEnumerator rotate(int luckPos)
    {
        isRotating = true;
        var timer = 0f;
        var startTime = Time.realtimeSinceStartup;
        float sumDelta = 0f;
        float deltaTime = 0f;
        while (timer < rotateMaxTime)
        {
            deltaTime = Time.realtimeSinceStartup - startTime - timer;
            timer += deltaTime;
            // Lerp clamps its factor to 0..1. Example: at speed 15 and a 0.02 s wait, sumDelta
            // grows by about 0.9, so roughly one slot per wait.
            float curSpeed = Mathf.Lerp(0.01f, rotateMaxSpeed, Mathf.Pow(timer / rotateMaxTime, 3) + 0.1f);
            sumDelta += curSpeed * deltaTime * 3;
            // Each whole unit of sumDelta moves the highlight one slot; the remainder carries into
            // the next wait.
            if (sumDelta >= 1)
            {
                sumDelta--;
                refresh();
            }
            yield return new WaitForSeconds(0.02f);
        }
        startTime = Time.realtimeSinceStartup;
        timer = 0;
        sumDelta = 0f;
        while (timer < rotateMaxTime)
        {
            deltaTime = Time.realtimeSinceStartup - startTime - timer;
            timer += deltaTime;
            // The factor starts at -0.1 and is clamped to 0, so the slow-down begins at full
            // speed.
            float curSpeed = Mathf.Lerp(rotateMaxSpeed, 0.01f, Mathf.Pow(timer / rotateMaxTime, 3) - 0.1f);
            sumDelta += curSpeed * deltaTime * 3;
            if (sumDelta >= 1)
            {
                sumDelta--;
                refresh();
            }
            yield return new WaitForSeconds(0.02f);
        }
        float lastSpeed = 0.08f;
        Debug.Log("destPos:" + luckPos);
        // Stops one slot short of luckPos, so the step onto it comes after the 0.8 s pause.
        // Example: index 13 with luckPos 0 stops here.
        while ((lastRoateIndex + 1) % 14 != luckPos)
        {
            yield return new WaitForSeconds(lastSpeed);
            refresh();
            lastSpeed += 0.01f;
        }
        yield return new WaitForSeconds(0.8f);
        if ((lastRoateIndex + 1) % 14 == luckPos)
        {
            refresh();
            flash();
        }
        else
        {
            Debug.LogError("没有到指定位置");
        }
        yield return new WaitForSeconds(1f);
        isRotating = false;
    }

    /// <summary>
    /// With add false, it only moves the highlight to lastRoateIndex, as OnShow and
    /// InitWindowOnAwake need. With add true, it advances one slot with a tick sound, and the
    /// modulo wraps 13 to 0.
    /// </summary>
    public void refresh(bool add = true)
    {
        if (add)
        {
            lastRoateIndex++;
            AudioManager.Instance.PlayEffectAudio("choujiang", 1f);
        }
        lastRoateIndex = lastRoateIndex % 14;
        mCurHighLightItem.unLight();
        mCurHighLightItem = roulettes[lastRoateIndex];
        mCurHighLightItem.highLight();
    }

    public void flash()
    {
        mCurHighLightItem.flash();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes the countdown every frame once inited has been set.
        if (inited)
            TxtTimeCount.text = getLastTime();
    }
}
