using System.Collections.Generic;

/// <summary>
/// 单个场景要预加载的资源：出战英雄和怪物的模型、死亡/出场特效和攻击音效。
/// </summary>
public class ResLoadForSingleScene
{
    private static ResLoadForSingleScene instance;
    public List<int> heroList = new List<int>();
    public List<int> monsterList = new List<int>();
    public List<string> roleModelList = new List<string>();
    public List<string> ceffectList = new List<string>();
    public List<string> audioList = new List<string>();
    public List<string> objList = new List<string>();

    public static ResLoadForSingleScene Instance
    {
        get
        {
            if (instance == null)
                instance = new ResLoadForSingleScene();
            return instance;
        }
    }

    public void Clear()
    {
        heroList.Clear();
        monsterList.Clear();
        roleModelList.Clear();
        ceffectList.Clear();
        audioList.Clear();
        objList.Clear();
    }

    private static void AddRes(List<string> list, string name)
    {
        // Skips null and names shorter than two characters, and keeps each name once.
        if (name != null && name.Length > 1 && !list.Contains(name))
            list.Add(name);
    }

    /// <summary>
    /// Appends to the existing lists, so Clear them before filling heroList and monsterList for
    /// another scene. Every id must exist in its table.
    /// </summary>
    public void GetLists()
    {
        foreach (int id in heroList)
        {
            DataHero hero = DataCache.GetHeroById(id);
            AddRes(ceffectList, hero.death);
            AddRes(roleModelList, hero.model);
            AddRes(audioList, hero.attackAudio);
        }
        foreach (int id in monsterList)
        {
            DataMonster monster = DataCache.GetMonsterById(id);
            AddRes(ceffectList, monster.death);
            AddRes(ceffectList, monster.debut);
            AddRes(roleModelList, monster.model);
            AddRes(audioList, monster.attackAudio);
        }
    }

    /// <summary>
    /// Counts only the resource names; heroList and monsterList hold ids and are not counted.
    /// </summary>
    public int GetPreListCount()
    {
        return roleModelList.Count + ceffectList.Count + audioList.Count + objList.Count;
    }
}
