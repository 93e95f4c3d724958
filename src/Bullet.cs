/*
 * Moves an object each physics step along direction, scaled by mSpeed, in its own local space, and
 * keeps the core transform aimed along that direction.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

    //公共变量
    //速度
    public float mSpeed;
    //方向
    public Vector3 direction;
    //炮头位置
    public Transform core;
    public int BulletIndex;
    public int FireIndex;
    // Use this for initialization
    void Start()
    {
        BulletIndex = Datapool.me.BulletIndex;
        FireIndex = Datapool.me.FireIndex;
    }

    public void Hit()
    {

    }

    private void FixedUpdate()
    {
        transform.Translate(direction * mSpeed * Time.fixedDeltaTime, Space.Self);
    }

	public void ChangeDir(Vector3 dir)
	{
		direction = dir;
        // Looking at a point two units ahead only sets core's facing.
        core.LookAt(transform.position + direction * 2);
    }
}
