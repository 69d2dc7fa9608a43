/*
 * Static helpers built around the running client and the player. Scene and layer lookups read the
 * current game mode's scene. Other members check whether two camps can hit each other, keep a
 * first-run flag in PlayerPrefs, query the backpack and switch scenes through the Loading scene.
 * Item and equipment strings from config are parsed into lists, and pause and resume set
 * Time.timeScale. Dungeon progress checks and purchase prompt texts complete the set.
 */
using UnityEngine;
using System.Collections.Generic;


public class ToolUtility  {

	public ToolUtility()
    {
		
    }

    /// <summary>
    /// The scene is cast and used without a check, so this must only be called while the current
    /// scene is a BattleScene.
    /// </summary>
    public static BgMove getBgmove() {
        BattleScene battleScene = GameSystem.Instance.mClient.mCurrentGameMode.mGameScene as BattleScene;
        return battleScene.GetMapConfig().bgmove;
    }

    /// <summary>
    /// Walks up the parent chain and returns the topmost ancestor. A node without a parent returns
    /// itself, and null input returns null.
    /// </summary>
    public static GameObject GetRootNode(GameObject subNode)
    {
        if(subNode == null)
        {
            return null;
        }
        GameObject parent = subNode;
        for(Transform trans = parent.transform.parent; trans != null; trans = trans.parent)
        {
            parent = trans.gameObject;
        }
        return parent;
    }
    
    //相对height = 720时候的比例
    public static float GetScreenScale() {
        // Ratio of 720 to the current screen height: a 1080-pixel screen gives 0.667 and a
        // 360-pixel screen gives 2.
        return 720f / Screen.height;
	}

    /// <summary>
    /// Builds a three-point path of start, a middle point and end. The integer Random.Range
    /// excludes its upper bound, so x falls in -300 to -201 and y in 300 to 399.
    /// </summary>
    public static List<Vector3> getRandomPath(Vector3 start, Vector3 end) {

        List<Vector3> path = new List<Vector3>();
        int x = Random.Range(-300, -200);
        int y = Random.Range(300, 400);
        // Lerp with t = 0 returns start, so the middle point is start shifted by (x, y). For
        // example, start (0,0,0) with x = -250 and y = 350 gives (-250,350,0).
        Vector3 dis = Vector3.Lerp(start, end, 0) + new Vector3(x, y, 0);

        path.Add(start);
        path.Add(dis);
        path.Add(end);

        return path;
    }

    public static float GetValidPosZ(float z, float offset)
    {
        return GameSystem.Instance.mClient.mCurrentGameMode.mGameScene.GetValidPosZ(z, offset);
    }

	public static Transform GetRoleLayerTrs()
	{
        return GameSystem.Instance.mClient.mCurrentGameMode.mGameScene.mRoleLayer;
	}

	public static Transform GetGroundTrs()
	{
        // GetGroundTrs and GetEffectLayerTrs return null when the current scene is not a
        // BattleScene.
        BattleScene battleScene = GameSystem.Instance.mClient.mCurrentGameMode.mGameScene as BattleScene;
        if(battleScene != null)
        {
            return battleScene.GetMapConfig().GetGround();
        }
        return null;
	}

	public static Transform GetEffectLayerTrs()
	{
        BattleScene battleScene = GameSystem.Instance.mClient.mCurrentGameMode.mGameScene as BattleScene;
        if (battleScene != null)
        {
            return battleScene.GetMapConfig().GetEffectLayer();
        }
        return null;
	}
	
	public static BattleMode GetBattleMode()
	{
		return GameSystem.Instance.mClient.mCurrentGameMode as BattleMode;
	}
	
	public static BattleScene GetBattleScene()
	{
		return GameSystem.Instance.mClient.mCurrentGameMode.mGameScene as BattleScene;
	}

    public static bool CheckCampCanHit(RoleCamp camp1, RoleCamp camp2)
    {
        bool ret = false;
        // Two PVE camps never hit each other. Otherwise different camps can hit and equal camps
        // cannot, so camps A and B give true and A with A gives false.
        if(camp1 == RoleCamp.RoleCamp_PVE 
            && camp2 == RoleCamp.RoleCamp_PVE)
        {
            return false;
        }
		if(camp1 != camp2)
		{
			ret = true;
		}
		return ret;
    }

    public static Material DuplicateMaterial(Material material)
    {
        // Material's copy constructor creates a separate instance, so changes to the copy leave
        // the source and its other users unchanged.
        return new Material(material);
    }

	public static bool CheckFirstGame()
	{
		// The stored value defaults to 0, so the game counts as a first game until MakeGameFlag
		// stores 1.
		int value = PlayerPrefs.GetInt(Global.FirstGame, 0);
		return value == 0;
	}

	public static void MakeGameFlag()
	{
		PlayerPrefs.SetInt(Global.FirstGame, 1);
	}

	public static List<Item> GetAllPropsByType(ItemBigType type)
    {
		return PlayerSelf.Instance.mBackPack.GetAllPropsByType(type);
    }

	public static List<Item> GetAllPropsByType(ItemBigType type, int smallType)
	{
		return PlayerSelf.Instance.mBackPack.GetAllPropsByType(type, smallType);
	}

	public static void ChangeScene(int sceneId, string targetSceneName, string tempSceneName = "Loading")
	{
		// The statics must be set before the load, because Loading.Start reads them in the
		// temporary scene, which defaults to "Loading".
		Loading.NextLevelName = targetSceneName;
		Loading.SceneId = sceneId;
		Application.LoadLevel(tempSceneName);
	}

	public static List<Item> GetItemsByString(string propsStr)
	{
		List<Item> items = new List<Item>();
		if(propsStr== null || propsStr.Length <= 0)
		{
			return items;
		}
		
		// Expects "id,count" pairs separated by semicolons, so "101,3;205,1" yields two items with
		// Number 3 and 1 if both ids exist in DataCache. Entries with fewer than two fields,
		// non-integer fields or unknown ids are skipped, and null or empty input gives an empty
		// list.
		string[] comps = propsStr.Split(new char[]{';'});
		foreach(string com in comps)
		{
			string[] item = com.Split (new char[]{','});
			int itemId = 0;
			int itemNum = 1;
			if(item != null && item.Length >= 2 && int.TryParse(item[0], out itemId)&& int.TryParse(item[1], out itemNum))
			{
				DataProps propData = DataCache.GetPropsById(itemId);
				if(propData != null)
				{
					Item bItem = new Item(propData);
					bItem.Number = itemNum;
					items.Add(bItem);
				}
			}
		}
		return items;
	}

    /// <summary>
    /// Uses the same "id,count" format, but the count only has to parse and is otherwise unused.
    /// The list holds each id that has equip data, once per entry, so repeated ids appear more than
    /// once.
    /// </summary>
    public static List<int> GetEquipListByString(string equipStr)
    {
        List<int> items = new List<int>();
        if(equipStr == null || equipStr.Length <= 0)
        {
            return items;
        }
        string[] comps = equipStr.Split(new char[]{';'});
        foreach(string com in comps)
        {
            string[] item = com.Split(new char[]{','});
            int itemId = 0;
            int itemNum = 1;
            if(item != null && item.Length >= 2 && int.TryParse(item[0], out itemId) && int.TryParse(item[1], out itemNum))
            {
                DataEquip equipData = DataCache.GetEquipById(itemId);
                if(equipData != null)
                {
                    items.Add(itemId);
                }
            }
        }
        return items;
    }

	public static void Pause()
	{
		// With a time scale of 0, Time.deltaTime becomes zero. Loading.Start sets the scale back
		// to 1 on every scene change.
		Time.timeScale = 0;
	}

	public static void Resume()
	{
		Time.timeScale = 1;
	}

	public static bool CheckFbIsPassed(int fbId)
	{
		bool ret = false;
		// True only when fbManager knows the dungeon and its state is Passed. An unknown id gives
		// false.
		FubenManagerNew.FubenItem item = PlayerSelf.Instance.fbManager.GetFubenItem(fbId);
		if(item != null && item.state == FubenManagerNew.FBState.Passed)
		{
			ret = true;
		}
		return ret;
	}

	public static bool CheckInTargetFB(int fbId)
	{
		bool ret = false;
		// True only while the current mode is a BattleMode whose mSceneId equals fbId.
		BattleMode mode = GetBattleMode();
		if(mode != null)
		{
			int id = mode.mSceneId;
			if(id == fbId)
			{
				ret = true;
			}
		}
		return ret;
	}

	public static string GetJiFeiTip(int diamond)
	{
		string str = string.Empty;
		// With enough diamonds the text simply asks to spend them. Otherwise the shortfall picks a
		// pay code, so needing 100 with 30 held gives more = 70.
		if(PlayerSelf.Instance.Diamond >= diamond)
		{
			str = string.Format("是否花费 {0} 钻石购买？", diamond);
		}
		else
		{
			int more = diamond - PlayerSelf.Instance.Diamond;
			PayCode code = PayController.Instance.getPayCodeDiamond(more);
			DataCharging propData = DataCache.getChargeItemById((int)code);
			if(propData !=null)
			{
				// The charge price is divided by 100 for the amount shown. When no charge data
				// matches the code, the empty string is returned.
				str = string.Format("钻石不足，是否花费 {0} 元购买 {1} ,确认购买？", propData.price / 100, propData.NameCN);
			}
		}
		return str;
	}
	
	public static string GetJiFeiTipGold(int gold)
	{
		string str = string.Empty;
		// Gold follows the diamond case above: enough gold gives a spend prompt, and a shortfall
		// selects a gold pay code.
		if(PlayerSelf.Instance.Gold >= gold)
		{
			str = string.Format("是否花费 {0} 铜钱购买？", gold);
		}
		else
		{
			int more = gold - PlayerSelf.Instance.Gold;
			PayCode code = PayController.Instance.getPayCodeGold(more);
			DataCharging propData = DataCache.getChargeItemById((int)code);
			if(propData !=null)
			{
				str = string.Format("铜钱不足，是否花费 {0} 元购买 {1} ,确认购买？", propData.price / 100, propData.NameCN);
			}
		}
		return str;
	}

    public static string GetRMBPayTip(PayCode payCode)
    {
        // The charge item is used without a null check, so payCode must exist in DataCache.
        DataCharging product = DataCache.getChargeItemById((int)payCode);
		string str = string.Format("是否花费{0}元购买{1},确认购买？", (product.price / 100), product.NameCN);
		return str;
    }

}
