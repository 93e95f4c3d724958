/*
 * Makes this object chase the player in hops, tweening toward the player at most once per Interval
 * while the player is active and farther away than Distance. Each hop adds AddSpeed*Interval to
 * Speed, so hops get longer. Speed drops back to 1 once the object is within Distance.
 */
using DG.Tweening;
using UnityEngine;

public class Guard1 : MonoBehaviour
{
    [Tooltip("移动速度")]
    public float Speed = 1;
    [Tooltip("和主角的距离")]
    public float Distance = 2.5f;
    [Tooltip("移动时间")]
    public float MoveTime = 0.5f;
    [Tooltip("两次移动的间隔时间（包括移动所消耗的时间）")]
    public float Interval = 0.1f;
    public float AddSpeed = 3;
    private float lastMoveTime = -float.MaxValue;
    Tween tweener;

    void Start()
    {

    }

    void Update()
    {
        if (Player.me.gameObject.activeInHierarchy && Time.time > lastMoveTime + Interval)
        {
            if (Vector3.Distance(transform.position, Player.me.transform.position) > Distance)
            {
                lastMoveTime = Time.time;
                // With the default values, Speed goes 1.3, 1.6 and so on, so hop lengths are 0.65,
                // 0.8 and so on. A new 0.5 s tween starts every 0.1 s.
                Speed += AddSpeed * Interval;
                MoveTo(transform.position + (Player.me.transform.position - transform.position).normalized * Speed * MoveTime, MoveTime);
            }
            else
            {
                Speed = 1;
            }
        }
    }

    public void MoveTo(Vector3 target, float MoveTime)
    {
        tweener = transform.DOMove(target, MoveTime);
    }
}
