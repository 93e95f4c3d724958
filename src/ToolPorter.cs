/*
 * Bobs an item up and down by offset around its Awake position. Each leg is a moveTime tween, and
 * Up and Down schedule each other through Invoke. StopTween kills the current tween.
 */
using UnityEngine;
using DG.Tweening;

//道具上下浮动
public class ToolPorter : MonoBehaviour
{
    private float moveTime = 2;//上下浮动周期的一半
    private float offset = 0.5f;//上下浮动的幅度

    private Tweener tweenner;
    private Vector3 o_pos;
    void Awake()
    {
        // Fixed centre, so each leg targets o_pos plus or minus offset instead of drifting.
        o_pos = transform.position;
    }
	void Start ()
    {
        Up();
	}

    //向上飞
    public void Up()
    {
        tweenner = transform.DOMoveY(o_pos.y + offset, moveTime);
        // Cancelling both pending calls keeps a single Up/Down cycle scheduled, even when Up is
        // called from outside.
        CancelInvoke("Up");
        CancelInvoke("Down");
        Invoke("Down", moveTime);
    }

    //向下飞
    public void Down()
    {
        tweenner = transform.DOMoveY(o_pos.y - offset, moveTime);
        CancelInvoke("Up");
        CancelInvoke("Down");
        Invoke("Up", moveTime);
    }

    //停止缓动
    public void StopTween()
    {
        tweenner.Kill(false);
    }
	

    public void OnDestroy()
    {
        CancelInvoke("Up");
        CancelInvoke("Down");
    }
}
