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
    /// Hands a drop to Datapool, which stores it and lists it in the level's drops, once; then
    /// removes it. A pooled item is left for Player.GetItem to return to the pool.
    /// </summary>
    public void Pick()
    {
        if (info != null && info.type != E_DropType.none)
        {
            Datapool.me.pick(this, true);
            // A second Pick adds nothing.
            info = null;
        }
        if (GetComponent<PoolItem>() == null)
        {
            Destroy(gameObject);
        }
    }
}
