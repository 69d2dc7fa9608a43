/*
 * Holds one stack of an item, its DataProps id and count, made from a record or read back from
 * JSON.
 */
using Newtonsoft.Json;

/// <summary>
/// 一格道具：DataProps 的 id 和数量
/// </summary>
public class Item
{
    public int EditId;
    public int Number;

    /// <summary>
    /// A record alone gives a stack of one.
    /// </summary>
    public Item(DataProps data) : this(data.id, 1)
    {
    }

    /// <summary>
    /// Json.NET builds the item through this constructor, matching the editId and number parameters
    /// to the fields by name.
    /// </summary>
    [JsonConstructor]
    public Item(int editId, int number)
    {
        EditId = editId;
        Number = number;
    }
}
