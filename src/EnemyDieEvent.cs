/*
 * Holds the Enemy whose death spawned this object; Enemy.Die sets it.
 */
using UnityEngine;

public class EnemyDieEvent : MonoBehaviour
{
    [HideInInspector]
    public Enemy enemy;

 
}
