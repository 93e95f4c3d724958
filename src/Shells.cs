/*
 * Sends a shell straight across the screen at MoveSpeed. A shell starting above y = 0 faces down
 * and tweens linearly to y = -12. Any other shell is flipped vertically and tweens to y = 12.
 */
using UnityEngine;
using DG.Tweening;

public class Shells : MonoBehaviour
{

    [Tooltip("榴弹飞行速度")]
    public float MoveSpeed = 5f;

    private float Size = 12;
    private Vector3 o_pos;

    void Awake()
    {
        o_pos = transform.position;
    }
    void Start()
    {
        transform.position = o_pos;
        InitShell();
    }

    /*
        初始化
        判断是在上面还是在下面
    */
    private void InitShell()
    {
        if (transform.position.y > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
            Move(-Size);
        }
        else
        {
            transform.localScale = new Vector3(1, -1, 1);
            Move(Size);
        }
    }

    /*
        从当前位置开始 移动到targetY
        移动的速度是根据自身的Speed Size计算得出
    */
    private void Move(float targetY)
    {
        // The duration is distance divided by speed, which keeps the speed constant. For example,
        // going from y = 9 to y = -12 at speed 5 takes 4.2 s.
        float time = Mathf.Abs(targetY - transform.position.y) / MoveSpeed;
        transform.DOMoveY(targetY, time).SetEase(Ease.Linear); ;
    }
}
