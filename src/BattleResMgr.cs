/*
 * Caches prefabs by path and UI sprites by name behind a lazily created singleton. Each public
 * pair builds the same path from Global.UIPrefabPath, AssetUtility or the Perfabs/Obj/ folder and
 * goes through the private Load, so a get after a preload returns the cached object. Unload
 * methods only forget the cache entry. Preloads that return a coroutine have already loaded before
 * it runs; it only waits one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 资源缓存：UI预设、图标、特效、角色模型和场景物件按路径缓存。
/// </summary>
public class BattleResMgr
{
    private static BattleResMgr instance;
    private Dictionary<string, GameObject> mObjMap = new Dictionary<string, GameObject>();
    private Dictionary<string, Sprite> mSpriteMap = new Dictionary<string, Sprite>();

    public static BattleResMgr Instance
    {
        get
        {
            if (instance == null)
                instance = new BattleResMgr();
            return instance;
        }
    }

    private GameObject Load(string path)
    {
        GameObject go;
        if (!mObjMap.TryGetValue(path, out go))
        {
            go = Resources.Load(path) as GameObject;
            // A failed load is cached as null as well, so the path is not tried again until it is
            // unloaded.
            mObjMap[path] = go;
        }
        return go;
    }

    /// <summary>
    /// 资源在调用时已加载，协程只等一帧。
    /// </summary>
    private static IEnumerator NextFrame()
    {
        yield return null;
    }

    public void PreLoadUIGameobject(string name)
    {
        Load(Global.UIPrefabPath + name);
    }

    public GameObject GetUIGameobject(string name)
    {
        return Load(Global.UIPrefabPath + name);
    }

    public void PreLoadUISprite(string name)
    {
        GetUISprite(name);
    }

    public Sprite GetUISprite(string name)
    {
        Sprite sp;
        if (!mSpriteMap.TryGetValue(name, out sp))
        {
            // Sprites come from AssetUtility.GetUIIcon and are cached under the bare name rather
            // than a path.
            sp = AssetUtility.GetUIIcon(name);
            mSpriteMap[name] = sp;
        }
        return sp;
    }

    public IEnumerator PreLoadCharacterEffect(string name)
    {
        Load(AssetUtility.GetCharacterEffectPath(name));
        return NextFrame();
    }

    public GameObject GetCharacterEffect(string name)
    {
        return Load(AssetUtility.GetCharacterEffectPath(name));
    }

    public void UnloadCharacterEffect(string name)
    {
        mObjMap.Remove(AssetUtility.GetCharacterEffectPath(name));
    }

    public IEnumerator PreLoadRoleModel(string name)
    {
        Load(AssetUtility.GetCharacterPrefabPath(name));
        return NextFrame();
    }

    public void UnLoadRoleModel(string name)
    {
        mObjMap.Remove(AssetUtility.GetCharacterPrefabPath(name));
    }

    public IEnumerator PreLoadObj(string name)
    {
        Load("Perfabs/Obj/" + name);
        return NextFrame();
    }

    public void UnloadOjb(string name)
    {
        // Must build the same path as PreLoadObj, or the entry is not found.
        mObjMap.Remove("Perfabs/Obj/" + name);
    }
}
