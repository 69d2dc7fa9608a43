/*
 * Static helpers that load assets through Resources under the Perfabs folder and build resource
 * path strings from Global prefixes. Icons are stored as prefabs, so every icon getter goes
 * through GetTextureAsSprite, which loads the prefab and returns the sprite held by its
 * SpriteRenderer. The three path getters only join a Global prefix and a name and load nothing.
 * GetQualityIconName maps an ItemQuality to one of the Global quality icon names.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssetUtility  {

	public AssetUtility()
    {

    }

    /// <summary>
    /// Returns null when Resources.Load finds nothing at the path or the loaded asset is not a
    /// GameObject. A prefab that is found must carry a SpriteRenderer, because its sprite is read
    /// without a further check.
    /// </summary>
    private static Sprite GetTextureAsSprite(string path)
    {
        GameObject go = Resources.Load(path) as GameObject;
        if (go != null)
        {
            SpriteRenderer render = go.GetComponent<SpriteRenderer>();
            return render.sprite;
        }
        return null;
    }
	
	public static GameObject LoadPrefab(string path)
	{
		// The "Perfabs/" prefix is added here, so callers pass a path relative to that folder, for
		// example "UI/Panel" loads "Perfabs/UI/Panel".
		return Resources.Load("Perfabs/"+path) as GameObject;
	}

    /// <summary>
    /// GetSkillIcon, GetEquipIcon, GetItemIcon, GetFubenIcon and GetUIIcon all read from the same
    /// "Perfabs/Images/" folder, so a given name yields the same sprite whichever of them is
    /// called.
    /// </summary>
    public static Sprite GetSkillIcon(string name)
    {
        return GetTextureAsSprite("Perfabs/Images/" + name);
    }

    public static Sprite GetEquipIcon(string name)
    {
        return GetTextureAsSprite("Perfabs/Images/" + name);
    }

    public static Sprite GetItemIcon(string name)
    {
        return GetTextureAsSprite("Perfabs/Images/" + name);
    }

    public static Sprite GetFubenIcon(string name)
    {
        return GetTextureAsSprite("Perfabs/Images/" + name);
    }

    public static Sprite GetUIIcon(string name)
    {
        return GetTextureAsSprite("Perfabs/Images/" + name);
    }

    public static string GetMapModelPath(string name)
    {
        return Global.MapModelPrePath + name;
    }

    public static string GetCharacterEffectPath(string name)
    {
        return Global.EffectPrefabPath + name;
    }

    public static string GetCharacterPrefabPath(string name)
    {
        return Global.CharacterPrePath + name;
    }

    /// <summary>
    /// Starts from the white icon, so any quality outside the four listed cases also gets
    /// Global.QualityWhite.
    /// </summary>
    public static string GetQualityIconName(ItemQuality quality)
    {
        string icon = Global.QualityWhite;
        switch(quality)
        {
        case ItemQuality.White:
            icon = Global.QualityWhite;
            break;
        case ItemQuality.Green:
            icon = Global.QualityGreen;
            break;
        case ItemQuality.Blue:
            icon = Global.QualityBlue;
            break;
        case ItemQuality.Purple:
            icon = Global.QualityPurple;
            break;
        default:
            break;
        }

        return icon;
    }

}
