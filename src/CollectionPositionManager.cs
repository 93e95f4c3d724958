/*
 * Stores one world position for each collection item type. The first registration for a type is
 * kept and later ones are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectionPositionManager : Singleton<CollectionPositionManager>
{
    private Dictionary<E_CollectionItemType, Vector3> map = new Dictionary<E_CollectionItemType, Vector3>();

    public void AddTarget(E_CollectionItemType type, Vector3 target)
    {
        if (map.ContainsKey(type))
            return;
        map.Add(type, target);
    }

    public Vector3 GetTarget(E_CollectionItemType type)
    {
        if (map.ContainsKey(type))
            return map[type];
        // Fallback used when no target point has registered for this type yet.
        return new Vector3(-5.4f, 9.6f, 0);
    }
}
