/*
 * Holds the player's items with one entry per EditId when filled through AddItem, and filters them
 * by the DataProps type and small type looked up in DataCache.
 */
using System.Collections.Generic;

/// <summary>
/// 背包：同一道具只占一格，数量累加
/// </summary>
public class BackPack
{
    public List<Item> mItems = new List<Item>();

    public void AddItem(Item item)
    {
        Item owned = mItems.Find(i => i.EditId == item.EditId);
        if (owned != null)
        {
            // Merges into the owned entry; the passed item itself is not stored.
            owned.Number += item.Number;
        }
        else
        {
            mItems.Add(item);
        }
    }

    public List<Item> GetAllPropsByType(ItemBigType type)
    {
        return mItems.FindAll(i => DataCache.GetPropsById(i.EditId).type == (int)type);
    }

    public List<Item> GetAllPropsByType(ItemBigType type, int smallType)
    {
        return GetAllPropsByType(type).FindAll(i => DataCache.GetPropsById(i.EditId).smallType == smallType);
    }
}
