/*
 * Loading-screen component for the scene that sits between two other scenes.
 * ToolUtility.ChangeScene stores the static NextLevelName and SceneId and loads this scene. Start
 * reports the scene id to the client, resets the time scale and runs LoadScene. LoadScene releases
 * the previous scene's resources, builds the preload lists for the new dungeon, preloads them one
 * by one while counting progress, and starts loading the target level with activation held back.
 * Update moves the progress bar and lets the level activate once more than TotalTime seconds have
 * passed and the asynchronous load exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	private enum LoadState
	{
		None = 0,
		PreloadAsset = 1,
		LoadSceneIng = 2,
		LoadEnd = 3
	}

	/// <summary>
	/// TotalTime is the minimum number of seconds before activation is allowed. ValueMax is the top
	/// of the progress bar. ValueStep is the number of bar units per elapsed second on the
	/// time-based path in ShowProgress.
	/// </summary>
	private const float TotalTime = 2.0f;
	private const float ValueMax = 100.0f;
	private const float ValueStep = 50.0f;
	public static string NextLevelName;

	public static int SceneId;
    public Image rollImage;
	public ProgressWithGradient mProgress;
	public Text mTipText;
	private float mEllapsed;
	private int m_ProgressRecord;
	private int m_ProgressTotal;
	private LoadState m_State;
	private bool m_LoadComplete;
	private AsyncOperation async;
	void Start()
	{
		ChangeState(LoadState.None);
		mEllapsed = 0;
		//进入战斗前就记录下场景index.
		GameSystem.Instance.mClient.EnterGameScene(SceneId);
		// The time scale is reset because Time.deltaTime is zero while timeScale is 0, as
		// ToolUtility.Pause sets it. mEllapsed would then never grow past TotalTime, and the level
		// would never activate.
		StopAllCoroutines();
        Global.TimeScale = 1;
		Time.timeScale = 1;
		StartCoroutine(LoadScene());
	}
	
	/// <summary>
	/// The unload loops run on the lists still held from the previous scene, so they must come
	/// before ResLoadForSingleScene.Instance.Clear, which would otherwise empty them first.
	/// </summary>
	private IEnumerator LoadScene()
	{
        //释放掉上一个场景的资源
        foreach (string resPath in ResLoadForSingleScene.Instance.roleModelList)
        {
            BattleResMgr.Instance.UnLoadRoleModel(resPath);
        }
        foreach (string resPath in ResLoadForSingleScene.Instance.ceffectList)
        {
            BattleResMgr.Instance.UnloadCharacterEffect(resPath);
        }
        foreach (string resPath in ResLoadForSingleScene.Instance.audioList)
        {
            AudioResMgr.Instance.UnloadAudio(resPath);
        }

		foreach (string resPath in ResLoadForSingleScene.Instance.objList)
		{
			BattleResMgr.Instance.UnloadOjb(resPath);
		}

		//强制内存回收.
		AsyncOperation req = Resources.UnloadUnusedAssets();
		// Waits until Resources.UnloadUnusedAssets has finished before any new resources are
		// prepared.
		yield return req;
		
		m_ProgressRecord = 0;
		m_ProgressTotal = 0;
		// Cleared only after unloading, so that this scene's lists start empty.
		ResLoadForSingleScene.Instance.Clear();
		//准备这个场景的资源,跑场景，是没有场景ＩＤ的．
		if(SceneId == -1)
		{
		}
		else
		{
			// SceneId -1 skips list building entirely. For other ids, a dungeon missing from
			// DataCache ends the coroutine before any level load starts. async then stays null and
			// Update never allows activation.
			DataFuben fb = DataCache.GetFubenById(SceneId);
			if(fb == null)
			{
				yield break;
			}
			// The partner ids taken for the fight depend on fb.shiwan, and each id is copied into
			// heroList.
			List<int> ids = PlayerSelf.Instance.GetPartnerIdsForFight(fb.shiwan);
			ids.ForEach(i => ResLoadForSingleScene.Instance.heroList.Add(i));
			
			List<int> groups = new List<int>();
			groups.Add(fb.group1);
			groups.Add(fb.group2);
			groups.Add(fb.group3);
			groups.Add(fb.group4);
			groups.Add(fb.group5);
			foreach(int id in groups)
			{
				MonsterGroup group = DataCache.GetMonsterGroupById(id);
				// The group is looked up before the id check, and ids of 0 or below are skipped.
				// For example, with group1 = 12 and the other four groups 0, only group 12's
				// monster ids reach monsterList.
				if(group != null && id > 0)
				{
					group.mMonstersList.ForEach(i => ResLoadForSingleScene.Instance.monsterList.Add(i.mMonsterId));
				}
			}
		
			// GetLists runs only after heroList and monsterList have been filled.
			ResLoadForSingleScene.Instance.GetLists();
		}
		
		m_ProgressRecord = 0;
		// m_ProgressTotal is the preload item count, and m_ProgressRecord rises by one after each
		// item below finishes. This ratio is the one ShowProgress draws.
		m_ProgressTotal = ResLoadForSingleScene.Instance.GetPreListCount();
        ChangeState(LoadState.PreloadAsset);
		
		foreach (string resPath in ResLoadForSingleScene.Instance.roleModelList)
        {
            // Each preload is awaited before the next one starts, so items load one at a time in
            // list order: role models, effects, audio and then objects.
            yield return StartCoroutine(BattleResMgr.Instance.PreLoadRoleModel(resPath));
            m_ProgressRecord++;
        }

        foreach (string resPath in ResLoadForSingleScene.Instance.ceffectList)
        {
            yield return StartCoroutine(BattleResMgr.Instance.PreLoadCharacterEffect(resPath));
            m_ProgressRecord++;
        }

        foreach (string resPath in ResLoadForSingleScene.Instance.audioList)
        {
            yield return StartCoroutine(AudioResMgr.Instance.PreLoad(resPath));
            m_ProgressRecord++;
        }

        foreach (string resPath in ResLoadForSingleScene.Instance.objList)
        {
            yield return StartCoroutine(BattleResMgr.Instance.PreLoadObj(resPath));
            m_ProgressRecord++;
        }
		ChangeState(LoadState.LoadSceneIng);
		async = Application.LoadLevelAsync(NextLevelName);
		// With allowSceneActivation false the level loads but does not switch in. The yield on
		// async does not finish until Update sets the flag to true.
		async.allowSceneActivation = false;
		yield return async;
	}

    private void ChangeState(LoadState state)
	{
		m_State = state;
		if(state == LoadState.None)
        {
			// The range 0 to 100 matches ValueMax, so both progress paths in ShowProgress stay on
			// the same scale.
			mProgress.SetRange(0, 100);
			mProgress.SetValue(0);
			string tip = DataCache.GetLoadingTipRandom();
			mTipText.text = tip;
		}
		else if(state == LoadState.PreloadAsset)
		{
			mProgress.SetValue(0);
		}
		else if(state == LoadState.LoadSceneIng)
		{
			
		}
		else if(state == LoadState.LoadEnd)
		{
			
		}
	}

	/// <summary>
	/// With more than one preload item, the bar shows the share finished: 3 of 8 gives 0.375 and
	/// then 37. With 0 or 1 items the bar follows time once async exists, so 1.5 s gives 75. Before
	/// async exists on that path the bar is not updated.
	/// </summary>
	private void ShowProgress(float time)
	{
		if(m_ProgressTotal > 1)
		{
			float pValue = (float)m_ProgressRecord / m_ProgressTotal;
			mProgress.SetValue((int)(pValue * ValueMax));
		}
		else if(async != null)
		{
			int timeInt = (int)(time * ValueStep);
			mProgress.SetValue(timeInt);
		}
	}
	
    void Update()
	{
		mEllapsed += Time.deltaTime;
		if(m_State == LoadState.PreloadAsset || m_State == LoadState.LoadSceneIng)
		{
			ShowProgress(mEllapsed);
		}
		// Both conditions are needed: even when preloading is instant, the screen stays for more
		// than two seconds, and it never activates before LoadLevelAsync has started.
		if(mEllapsed > TotalTime && async != null)
		{
			//进入场景.
			async.allowSceneActivation = true;
		}
	}
	
}
