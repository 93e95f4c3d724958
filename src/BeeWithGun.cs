/*
 * Runs an enemy in repeating cycles of approaching the player and firing a volley. While timer is
 * below MoveTime it re-tweens toward the player every frame. After that it goes idle and runs the
 * Invoke chain Fire, then DoFire 0.3s later, then ResumeMove after MoveAfterFireTime, which resets
 * timer. Meanwhile the child "pao" turret eases toward the player each frame. isStop makes sure
 * the firing chain is scheduled only once per cycle.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BeeWithGun : MonoBehaviour
{
    public string BulletName;

     [Tooltip("移动时长")]
   public float MoveTime = 2f;

    [Tooltip("延迟多久开炮")]
   public float LateFireTime = 1f;

    [Tooltip("开炮多久后移动")]
   public float MoveAfterFireTime = 1f;

    [Tooltip("移动速度")]
   public float MoveSpeed = 0.6f;

   [Tooltip("瞄准速度")]
   public float LockSpeed = 1f;

   [Tooltip("转向速度,越大越慢")]
   public float TurnSpeed = 0.5f;

    private bool isStop = true;
    private bool isLookAt = true;

    public List<Transform> FireList;
    private Transform Pao;
    float timer = 0;
    Bullet tempBullet;
    Animator anim;
    Animator self;


    private Quaternion currentRotation;
    private Quaternion targetRotation;

    void Start()
    {
        Pao = transform.Find("pao");
        anim = Pao.Find("gun").GetComponent<Animator>();
        self = GetComponent<Animator>();
        // Aims the turret at the player at once, using -Vector3.forward as the up axis.
        Pao.LookAt(Player.me.transform, -Vector3.forward);
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

    void Update()
    {
        if (Pao)
        {
            // The turret is snapped to face the player only to read the target rotation. It is
            // then set to a blend that covers Time.deltaTime*TurnSpeed of the gap; for example,
            // 0.02*0.5 closes 1% of the remaining angle per frame.
            currentRotation = Pao.rotation;
            Pao.LookAt(Player.me.transform, -Vector3.forward);
            targetRotation = Pao.rotation;
            Pao.rotation = Quaternion.Lerp(currentRotation, targetRotation, Time.deltaTime * TurnSpeed);
        }
        timer += Time.deltaTime;
        if (Player.me.gameObject.activeInHierarchy)
        {
            if (timer < MoveTime)
            {
                // A new tween starts each frame toward a point MoveSpeed*MoveTime ahead of the
                // object in the player's direction. With the defaults that is 0.6*2 = 1.2 units.
                MoveTo(transform.position + (Player.me.transform.position - transform.position).normalized * MoveSpeed * MoveTime, MoveTime);
            }
            else
            {
                // isStop is true only at start and after ResumeMove, so later frames in the same
                // cycle do not reschedule Fire.
                if (isStop == true)
                {
                    isStop = false;
                    isLookAt = false;
                    self.SetBool("isIdle", true);
                    Invoke("Fire", LateFireTime);
                }
            }
        }
    }

    public void OnDie()
    {
        // This cancels the pending Fire, DoFire or ResumeMove so a dying enemy stops its cycle.
        CancelInvoke();
    }


    public void MoveTo(Vector3 target, float MoveTime)
    {
        transform.DOMove(target, MoveTime);
    }

    void Fire()
    {
        anim.SetTrigger("fire");
        Invoke("DoFire", 0.3f);
    }
    void DoFire()
    {
        for (int i = 0; i < FireList.Count; i++)
        {
            // One bullet spawns per FireList transform and travels along that transform's forward.
            // The prefab needs Bullet and EnemyGet components, and EnemyGet is given this object's
            // Enemy.
            tempBullet = ObjectPool.me.InstancePrefab(BulletName, FireList[i].position).GetComponent<Bullet>();
            tempBullet.direction = FireList[i].forward.normalized;
            GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            tempBullet.core.LookAt(tempBullet.transform.position + tempBullet.direction);
            tempEnemyGetter = tempBullet.gameObject.GetComponent<EnemyGet>();
            tempEnemyGetter.enemy = GetComponent<Enemy>();
        }
        Invoke("ResumeMove", MoveAfterFireTime);
    }
    private EnemyGet tempEnemyGetter;

    void ResumeMove()
    {
        // Resetting timer restarts the approach phase.
        timer = 0;
        isStop = true;
        isLookAt = true;
        self.SetBool("isIdle", false);
    }
}
