using UnityEngine;

/// <summary>
/// A pickup lying in a room. Drops left by enemies carry their DropInfo (Enemy sets info);
/// the power-up items are known by ItemName, which Player.GetItem reads after sending "Pick".
/// </summary>
public class Item : MonoBehaviour
{
    [HideInInspector]
    public DropInfo info;
    public string ItemName;

    /// <summary>
    /// Hands a drop to Datapool, which stores it and lists it in the level's drops; Player.GetItem
    /// then removes the item.
    /// </summary>
    public void Pick()
    {
        if (info != null)
        {
            Datapool.me.pick(this, true);
        }
    }
}
