/*
 * Runs one boss turret, driven by Boss1_1, Boss1_2 and Boss1_3. Idle, ChuPao, Stop and Huanpao set
 * animator triggers. GongJi flashes the light, plays the attack animation after its delay, and
 * 0.61s later spawns a pooled bullet along FirePos.forward that belongs to the parent Enemy.
 * GongJi2 flashes for 0.8s, then shows the beam for 4.2s, stretched every frame to the first wall
 * hit, and refuses new beams until 4.6s after it fired.
 */
using UnityEngine;
using DG.Tweening;

public class Boss1_pao : MonoBehaviour
{
    Enemy enemy;
    public Transform FirePos;
    Animator anim;
    Animator light1;
    Animator animJiGuang;
    public GameObject ke;
    public GameObject gun;
    public GameObject kaihuo;
    public GameObject cihua;

    void Awake()
    {
        // The turret must be a direct child of the object holding Enemy.
        enemy = transform.parent.GetComponent<Enemy>();
        anim = GUtil.FindGameObjectInChildren("BOSS1_pao", transform).GetComponent<Animator>();
        light1 = GUtil.FindGameObjectInChildren("light", transform).GetComponent<Animator>();
        animJiGuang = GUtil.FindGameObjectInChildren("gun", transform).GetComponent<Animator>();
    }
    void Start()
    {

    }

    public void Idle()
    {
        anim.SetTrigger("idle");
    }

    public void ChuPao()
    {
        anim.SetTrigger("chupao");
    }

    private float GongJi2Distance = 3.3f;
    private float GongJi2OutTime = 0.2f;
    private float GongJi2FlashTime = 0.8f;
    private float GongJi2BackTime = 0.4f;
    private float GongJi2Wait = 4f;
    bool isGongJi2 = false;
    public void GongJi2()
    {
        if (isGongJi2)
        {
            return;
        }
        light1.SetTrigger("flash");
        Invoke("DoGongJi2", GongJi2FlashTime);
    }

    public void DoGongJi2()
    {
        // This clears any pending invokes, such as a second DoGongJi2 from repeated flashes or a
        // pending GongJi shot, before the beam timings are scheduled.
        CancelInvoke();
        isGongJi2 = true;
        GongJi2Out();
        // The beam hides at 0.2+4 = 4.2s, and isGongJi2 clears at 0.2+0.4+4 = 4.6s.
        Invoke("GongJi2Back", GongJi2OutTime + GongJi2Wait);
        Invoke("GongJi2End", GongJi2OutTime + GongJi2BackTime + GongJi2Wait);
    }

    private void GongJi2Out()
    {
        gun.SetActive(true);
        kaihuo.SetActive(true);
        cihua.SetActive(true);
        UpdateJiGuang();
        animJiGuang.SetTrigger("start");
    }
    private void GongJi2Back()
    {
        gun.SetActive(false);
        kaihuo.SetActive(false);
        cihua.SetActive(false);
    }
    private void GongJi2End()
    {
        isGongJi2 = false;
    }

    public void Huanpao()
    {
        anim.SetTrigger("huanpao");
        // After 1.444s the animated turret model is hidden and ke is shown. The gun's EnemyGet is
        // linked to the boss so beam hits count as the boss's.
        Invoke("DoHuanPao", 1.444f);
    }
    private void DoHuanPao()
    {
        ke.SetActive(true);
        gun.GetComponent<EnemyGet>().enemy = transform.parent.GetComponent<Enemy>();
        anim.gameObject.SetActive(false);
    }

    public void GongJi(float delay)
    {
        // Calling GongJi again drops any pending DoGongJi or Fire, so each call gives one shot.
        CancelInvoke();
        light1.SetTrigger("flash");
        Invoke("DoGongJi", delay);
    }
    public void DoGongJi()
    {
        anim.SetTrigger("gongji");
        CancelInvoke();
        Invoke("Fire", 0.61f);
    }
    public string BulletName;
    protected Bullet tempBullet;
    protected Vector3 fireDirection;
    public void Fire()
    {
        tempBullet = ObjectPool.me.InstancePrefab(BulletName, FirePos.position).GetComponent<Bullet>();
        tempBullet.direction = FirePos.forward.normalized;
        fireDirection = tempBullet.direction;
        GUtil.FindGameObjectInChildren("dir", tempBullet.transform);

        // EnemyGet is added when the prefab lacks it, so every bullet carries the boss's Enemy.
        EnemyGet getter = tempBullet.GetComponent<EnemyGet>();
        if (getter == null)
        {
            getter = tempBullet.gameObject.AddComponent<EnemyGet>();
        }
        getter.enemy = enemy;
        // DontRequireReceiver lets bullets without an OnFire handler spawn without error.
        tempBullet.SendMessage("OnFire", SendMessageOptions.DontRequireReceiver);
    }

    public void Stop()
    {
        anim.SetTrigger("stop");
    }

    private Vector3 tempVec = new Vector3();
    private void UpdateJiGuang()
    {
        // x and z stay 1 and only y is set, so the gun object stretches along its local y axis.
        tempVec.x = tempVec.z = 1;
        // If no wall is hit, the beam is 30 units long.
        float distance = 30;
        // The 3D forward converts to a Vector2 by dropping z. break keeps the first wall in the
        // returned hit order.
        RaycastHit2D[] hitList = Physics2D.RaycastAll(FirePos.position, FirePos.forward);
        foreach (RaycastHit2D hit in hitList)
        {
            if (hit.collider.tag == "wall")
            {
                distance = hit.distance;
                break;
            }
        }
        tempVec.y = distance;
        gun.transform.localScale = tempVec;
        // The impact effect sits at the beam's end.
        cihua.transform.position = gun.transform.position + FirePos.forward.normalized * distance;
    }

    void Update()
    {
        if (isGongJi2)
        {
            // Recomputing every frame keeps the beam length right while the boss rotates.
            UpdateJiGuang();
        }
    }
}
