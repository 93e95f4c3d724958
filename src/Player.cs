/*
 * Turns touch and keyboard input into left or right jumps that also fire the equipped weapon, and
 * handles wall clinging, damage, shield regeneration, pickups and door transitions for the player
 * character. Awake publishes the instance as Player.me. The public Hit*, Get*, OnWall and
 * EnterDoor methods each take the collider that was touched. Rigidbody2D drag, gravity and
 * velocity are the shared state that the wall, jump and reset methods all overwrite. Begin must
 * run before input or gravity take effect, and Reset (also called from Relive) turns them off
 * again. Cooldown timestamps are shifted on resume so that time spent paused does not count toward
 * them.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    [HideInInspector]
    public static Player me;
    public Guard_RPG RpgGuard;
    [HideInInspector]
    public bool IsCantouch = false;
    /// <summary>
    /// Shots per second that JumpAndFire allows; Equip overwrites it with 1 / FireInterval of the
    /// new weapon.
    /// </summary>
    public float FirePerSecond = 3;
    /// <summary>
    /// Minimum seconds between repeated jump-and-fire actions while a touch is held; at 0.2 a held
    /// finger repeats at most five times per second.
    /// </summary>
    public float FirstHoldTime = 0.2f;
    /// <summary>
    /// Caps enforced in FixedUpdate: X is clamped in both directions, Y only upward.
    /// </summary>
    public float MaxVelocity_X = 10;
    public float MaxVelocity_Y = 10;
    /// <summary>
    /// Rigidbody2D drag used while clinging to a wall, replacing the normal 0.1.
    /// </summary>
    public float WallFriction = 20;
    /// <summary>
    /// HP added by an item5 pickup; GetItem does not cap the result at MaxHp.
    /// </summary>
    public int HpItem = 100;
    /// <summary>
    /// Shield absorbs damage before Hp in Hurt; ShieldRecover is the amount regained per second,
    /// applied by Update in HpRecoverInterval steps.
    /// </summary>
    public float Shield;
    public float MaxShield;
    public float ShieldRecover;
    public float Skill_DontSubtractBulletRate = 0;
    public float Skill_NextReloadFastRate = 0;
    public float Skill_ReloadJumpSubtractTime = 0;
    [HideInInspector]
    public Animator anim;
    [HideInInspector]
    public Rigidbody2D rig;
    /// <summary>
    /// Applied every physics step and multiplied by mass, so it acts as a fixed acceleration
    /// whatever the body's mass.
    /// </summary>
    public Vector2 ConstantForce = Vector3.zero;
    public float ForgeVertical = 0;
    public float ForgeHorizontal = 0;
    /// <summary>
    /// JumpLeft and JumpRight set these as velocities; velocityHorizontal is also the speed of the
    /// delayed SlipWall jump.
    /// </summary>
    public float velocityVertical = 0;
    public float velocityHorizontal = 0;
    public string DefaultWeapon = "Weapon/shotgun1";
    [HideInInspector]
    float LastShootTime = 0;
    /// <summary>
    /// Time of the last held-input action, shared by CheckTouch, CheckKeyDown and Jump.
    /// </summary>
    float LastTouchTime = 0;
    public int Hp = 3;
    public int MaxHp = 5;
    /// <summary>
    /// Tick length for shield regeneration; each tick adds ShieldRecover * 0.1.
    /// </summary>
    float HpRecoverInterval = 0.1f;
    public ParticleSystem WallFrictionParticle;
    public Transform FireCotainer;
    [HideInInspector]
    public Screenbomb screenBomb;
    /// <summary>
    /// Reused every frame so that collecting active touches does not allocate a new list.
    /// </summary>
    List<Touch> tempTouch = new List<Touch>();
    HurtEffect hurteffect;
    public PlayerAttrData AttrData;
    #region:石头
    Stone stone1;
    Stone stone2;
    Stone stone3;
    #endregion
    void Awake()
    {
        // The static reference is overwritten by whichever Player wakes last.
        Player.me = this;
        this.rig = GetComponent<Rigidbody2D>();
        WallFrictionParticle.Stop();
        hurteffect = this.GetComponent<HurtEffect>();
        this.anim = GetComponent<Animator>();
        // The screen bomb is created once at the world origin; item4 pickups trigger it.
        this.screenBomb = GUtil.InstancePrefab("function/ScreenBomb").GetComponent<Screenbomb>();
        this.screenBomb.gameObject.transform.position = Vector3.zero;
        #region:磁铁
        // The magnet follows the player, raised by the collider's half-height on top of its own
        // offset; its starting scale is saved so HideMagnet can restore it after Magnet enlarges
        // it.
        this.tempMagent = GUtil.InstancePrefab("function/Magnet", this.transform.position);
        Fllow magentFollow = this.tempMagent.GetComponent<Fllow>();
        magentFollow.target = this.transform;
        magentFollow.offsetY = magentFollow.offsetY + this.GetComponent<BoxCollider2D>().bounds.extents.y;
        this.magnetScale = this.tempMagent.transform.localScale;
        #endregion
        #region 蓝色闪光
        // OnCollection runs on every Gun_NormalAttack event until OnDestroy removes it.
        Singleton<TunerEventMgr>.me.addEventCallBack((int)E_TunerEvent.Gun_NormalAttack, OnCollection, true);
        #endregion
        Startup.me.HeadPop.GetComponent<Fllow>().target = this.transform;
    }
    void Start()
    {
        // Both handlers are removed again in OnPoolDestroy.
        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;
    }

    //被跳上去时
    public void OnTop()
    {
        TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
    }
    public void InitStone()
    {
        // Each of the selected gun's three stone slots gets its own Stone component only when slot
        // data exists with a non-zero SkillId; otherwise that field stays null.
        PackageItemData stone1data = Datapool.me.GetGunEquipStoneInfo(Datapool.me.SelectGunId, 1);
        if (stone1data != null && stone1data.store.SkillId != 0)
        {
            this.stone1 = this.gameObject.AddComponent<Stone>();
            this.stone1.Init(stone1data.TypeId);
        }
        PackageItemData stone2data = Datapool.me.GetGunEquipStoneInfo(Datapool.me.SelectGunId, 2);
        if (stone2data != null && stone2data.store.SkillId != 0)
        {
            this.stone2 = this.gameObject.AddComponent<Stone>();
            this.stone2.Init(stone2data.TypeId);
        }
        PackageItemData stone3data = Datapool.me.GetGunEquipStoneInfo(Datapool.me.SelectGunId, 3);
        if (stone3data != null && stone3data.store.SkillId != 0)
        {
            this.stone3 = this.gameObject.AddComponent<Stone>();
            this.stone3.Init(stone3data.TypeId);
        }
    }
    void Pause()
    {
    }
    void Resume()
    {
        // Shifting each timestamp by the paused duration freezes cooldowns during a pause: paused
        // at 10 s and resumed at 13 s, a LastShootTime of 9.8 becomes 12.8, so the remaining 0.13
        // s of a three-per-second cooldown still has to pass.
        lastRecoverHp += Time.time - LevelManager.me.PauseTime;
        LastShootTime += Time.time - LevelManager.me.PauseTime;
        LastTouchTime += Time.time - LevelManager.me.PauseTime;
    }
    public void OnPoolDestroy()
    {
        LevelManager.me.OnPause -= Pause;
        LevelManager.me.OnResume -= Resume;
    }
    public void StopLandEnter(Collider2D other)
    {
        if (this.Flying == false) { 
        // Landing counts only when the player is not Flying and the other collider's origin is
        // less than 0.65 above the player's, so contact with something well above is ignored.
        if (this.transform.position.y + 0.65f > other.transform.position.y)
        {
            Startup.me.playSound(30);
            this.anim.SetTrigger("idle");
        }
        }
    }
    public void StopLandOut()
    {
    }
    public void SetIsHaveBullet(bool has)
    {
        this.anim.SetBool("hasbullet", has);
    }
    float lastRecoverHp;
    void Update()
    {
        // This runs before the pause check, so the warning keeps updating while paused; with MaxHp
        // 5 the threshold is 0.5, so it shows only at Hp 0.
        if (this.Hp < this.MaxHp * 0.1f)
        {
            Startup.me.BloodWarning.SetActive(true);
        }
        else
        {
            Startup.me.BloodWarning.SetActive(false);
        }
        if (LevelManager.me.IsPause)
            return;
        // Shield regenerates only while alive, with controls enabled, below MaxShield, at least
        // one tick after the last one and after the post-hit delay that Hurt sets.
        if (Hp > 0 && Hp <= MaxHp && Time.time >= lastRecoverHp + HpRecoverInterval && IsCantouch == true && Shield < MaxShield && Time.time > this.NextRecoverShieldTime)
        {
            // Each tick is clamped to MaxShield: with ShieldRecover 5, MaxShield 10 and Shield
            // 9.8, the tick adds 0.2 instead of 0.5.
            if (Shield + ShieldRecover * HpRecoverInterval >= MaxShield)
            {
                Shield = MaxShield;
            }
            else
            {
                Shield += ShieldRecover * HpRecoverInterval;
            }
            lastRecoverHp = Time.time;
        }
        // Touch and A/D input are read only while controls are enabled and no full-screen
        // conversation mask is active; Space for SlipWall is read outside this check.
        if (IsCantouch == true && ConversationMask.me.FullScreenMask.activeInHierarchy == false)
        {
            this.CheckTouch();
            this.CheckKeyDown();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            this.SlipWall();
        }
        // While attached, a 2-unit horizontal ray toward the wall's x confirms contact every
        // frame; if it hits nothing, or hits a collider not tagged "wall", LeaveWall detaches the
        // player. The ray only hits layers in WallCheckLayerMask.
        if (wall != null)
        {
            tempWallCheck_Direction.x = wall.transform.position.x - this.transform.position.x;
            tempWallCheck_Direction.y = 0;
            tempWallCheck_Direction.Normalize();
            RaycastHit2D ray = Physics2D.Raycast(this.transform.position, tempWallCheck_Direction, 2f, WallCheckLayerMask);
            if (ray.collider == null || ray.collider.tag != "wall")
            {
                this.LeaveWall();
            }
        }
    }
    [Tooltip("墙检测排除的层")]
    public LayerMask WallCheckLayerMask;
    Vector2 tempWallCheck_Direction = new Vector2();
    Ray2D tempWallCheck_Ray = new Ray2D();
    [HideInInspector]
    public GameObject wall;


    public bool Flying = false;

    float lastRightJumpTime = 0;
    float lastLeftJumpTime = 0;
    public float JumpInterval = 0.15f;
    [Tooltip("滑倒墙底时，离墙推力")]
    public float LeaveWallForce = 2;
    bool tempJustOffWall = false;
    Bullet tempBullet;
    /// <summary>
    /// Only touches that have not ended or been cancelled count. A touch that began this frame acts
    /// at once for its screen side and returns without touching LastTouchTime; otherwise held
    /// touches repeat the side of the last one in the list every FirstHoldTime seconds.
    /// </summary>
    public void CheckTouch()
    {
        tempTouch.Clear();
        bool hastouch = false;
        bool Left = false;
        for (int i = 0; i < Input.touches.Length; i++)
        {
            if (Input.touches[i].phase != TouchPhase.Ended && Input.touches[i].phase != TouchPhase.Canceled)
            {
                tempTouch.Add(Input.touches[i]);
            }
        }
        if (tempTouch.Count > 0)
        {
            hastouch = true;
        }
        if (hastouch == true)
        {
            for (int i = 0; i < tempTouch.Count; i++)
            {
                if (tempTouch[i].phase == TouchPhase.Began)
                {
                    this.JumpAndFire(this.TouchLeft(tempTouch[i].position));
                    return;
                }
                Left = this.TouchLeft(tempTouch[i].position);
            }
        }
        if (hastouch == true)
        {
            if (Time.time < LastTouchTime + FirstHoldTime)
            {
                return;
            }
            this.LastTouchTime = Time.time;
            this.JumpAndFire(Left);
        }
    }
    public void CheckKeyDown()
    {
        // Keys act only on the frame they are pressed, so holding A or D does not repeat; with
        // neither pressed, only LastTouchTime advances once FirstHoldTime has passed.
        if (Input.GetKeyDown(KeyCode.A))
        {
            this.JumpAndFire(true);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            this.JumpAndFire(false);
        }
        else
        {
            if (Time.time < LastTouchTime + FirstHoldTime)
            {
                return;
            }
            this.LastTouchTime = Time.time;
        }
    }
    public bool TouchLeft(Vector2 pos)
    {
        // Screen.width / 2 is integer division, so on a 1081-pixel screen the split is at 540 and
        // x = 540.5 counts as right.
        if (pos.x < Screen.width / 2)
        {
            return true;
        }
        return false;
    }
    public void JumpAndFire(bool left)
    {
        // When Reversal is 1, sides are swapped for both the jump and the shot.
        if (Datapool.me.Reversal == 1)
        {
            left = !left;
        }
        if (left)
        {
            this.JumpLeft();
            // The jump has its own per-side cooldown, while the shot is gated separately by 1 /
            // FirePerSecond (0.25 s at four per second), so fast taps can jump without firing.
            if (Time.time >= LastShootTime + 1f / FirePerSecond)
            {
                this.Fire();
            }
        }
        else
        {
            this.JumpRight();
            if (Time.time >= LastShootTime + 1f / FirePerSecond)
            {
                this.Fire();
            }
        }
    }
    /// <summary>
    /// Jumps without firing; setting LastTouchTime delays the next held-touch repeat.
    /// </summary>
    public void Jump(bool left)
    {
        if (Datapool.me.Reversal == 1)
        {
            left = !left;
        }
        LastTouchTime = Time.time;
        if (left)
        {
            this.JumpLeft();
        }
        else
        {
            this.JumpRight();
        }
    }
    public void OnWall(Collider2D other)
    {
        // A kinematic body, as set up before Begin, ignores wall contacts.
        if (this.rig.isKinematic == true)
        {
            return;
        }
        TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
        WallFrictionParticle.Play();
        Startup.me.playSound(29);
        this.anim.SetTrigger("onwall");
        this.wall = other.gameObject;
        // Raising drag to WallFriction slows the slide; OffWall, LeaveWall and SlipWall restore
        // 0.1.
        this.rig.drag = WallFriction;
    }
    public void Begin()
    {
        // Begin enables input and physics; Reset zeroes velocity and disables them again.
        IsCantouch = true;
        this.rig.gravityScale = 1;
        this.rig.isKinematic = false;
    }
    public void Reset()
    {
        Player.me.rig.velocity = Vector3.zero;
        IsCantouch = false;
        rig.drag = 0.1f;
        rig.gravityScale = 0;
        wall = null;
    }
    public void XTo(float X, float duration)
    {
        this.transform.DOMoveX(X, duration);
    }

    public void FlyToCenter(float time)
    {
        this.transform.DOMove(new Vector3(0, 2, 0), time);
    }
    public void YTo(float Y, float duration)
    {
        this.transform.DOMoveY(Y, duration);
    }
    public void OffWall()
    {
        WallFrictionParticle.Stop();
        rig.drag = 0.1f;
        wall = null;
    }
    public void StopLandEnter()
    {
        TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
    }
    public void LeaveWall()
    {
        if (wall == null)
        {
            return;
        }
        this.rig.drag = 0.1f;
        // Velocity becomes a purely horizontal push away from the wall: with the player at x 1 and
        // the wall at x 3, (-2,0) normalizes to (-1,0), and a LeaveWallForce of 2 gives (-2,0).
        this.rig.velocity = new Vector2(this.transform.position.x - wall.transform.position.x, 0).normalized * LeaveWallForce;
        wall = null;
        this.anim.SetTrigger("xialuo");
    }
    public void Xialuo()
    {
        this.anim.SetTrigger("xialuo");
    }
    public float OnWallJumpScale = 0.2f;
    Vector2 tempSlipWallJumpForce = Vector2.zero;
    public void SlipWall()
    {
        if (wall == null)
        {
            return;
        }
        rig.drag = 0.1f;
        // First comes a slow drift away and downward at speed 0.1; 0.3 s later SlipWall_Jump
        // applies the stored vector, which is the away direction negated, so with the player at x
        // 1 and the wall at x 3 it is (1,0) * velocityHorizontal.
        this.rig.velocity = new Vector2(this.transform.position.x - wall.transform.position.x, -1).normalized * 0.1f;
        tempSlipWallJumpForce = -new Vector2(this.transform.position.x - wall.transform.position.x, 0).normalized * this.velocityHorizontal;
        this.Invoke("SlipWall_Jump", 0.3f);
        wall = null;
    }
    void SlipWall_Jump()
    {
        // The body may be gone by the end of the 0.3 s delay, so it is checked first.
        if (this.rig)
        {
            this.rig.velocity = tempSlipWallJumpForce;
        }
    }
    void JumpLeft()
    {
        // Left and right jumps have separate cooldowns, so JumpInterval does not limit alternating
        // sides.
        if (Time.time < lastLeftJumpTime + JumpInterval)
        {
            return;
        }
        lastLeftJumpTime = Time.time;
        // A wall on the right is released through OffWall when jumping left; a wall on the left
        // stays attached and gives the reduced hop, for example velocityVertical 10 with
        // OnWallJumpScale 0.2 gives an upward speed of 2.
        if (this.wall != null && this.wall.transform.position.x > this.transform.position.x)
        {
            this.OffWall();
        }
        if (this.wall == null)
        {
            Singleton<ObjectPool>.me.InstancePrefab("effect/bowen", this.transform.position + new Vector3(0, 0.3f, 0), Quaternion.Euler(0, 0, 0));
            this.anim.SetTrigger("jump");
            // Velocity is replaced rather than added, so the jump cancels any fall speed and
            // horizontal motion before the sideways push is added below.
            this.rig.velocity = Vector2.up * velocityVertical;
        }
        else
        {
            this.anim.SetTrigger("onwall_shoot");
            this.rig.velocity = Vector2.up * velocityVertical * OnWallJumpScale;
        }
        Singleton<TunerEventMgr>.me.DispatchEvent((int)E_TunerEvent.Player_Jump, null);
        this.rig.velocity += Vector2.right * -velocityHorizontal;
        // The sign of the x scale mirrors the sprite: 1 after a left jump, -1 after a right jump.
        this.transform.localScale = new Vector3(1, 1, 1);
    }
    void JumpRight()
    {
        if (Time.time < lastRightJumpTime + JumpInterval)
        {
            return;
        }
        lastRightJumpTime = Time.time;
        // Mirrors JumpLeft: a wall on the left is released, a wall on the right gives the reduced
        // hop.
        if (this.wall != null && this.wall.transform.position.x < this.transform.position.x)
        {
            this.OffWall();
        }
        if (this.wall == null)
        {
            Singleton<ObjectPool>.me.InstancePrefab("effect/bowen", this.transform.position + new Vector3(0, 0.3f, 0), Quaternion.Euler(0, 0, 0));
            this.anim.SetTrigger("jump");
            this.rig.velocity = Vector2.up * velocityVertical;
        }
        else
        {
            this.anim.SetTrigger("onwall_shoot");
            this.rig.velocity = Vector2.up * velocityVertical * OnWallJumpScale;
        }
        Singleton<TunerEventMgr>.me.DispatchEvent((int)E_TunerEvent.Player_Jump, null);
        this.rig.velocity += Vector2.right * velocityHorizontal;
        this.transform.localScale = new Vector3(-1, 1, 1);
    }
    public Weapon currentWeapon;
    public void Equip(string WeaponName)
    {
        GameObject go = Singleton<ObjectPool>.me.InstancePrefab(WeaponName, this.transform.position);
        // If the prefab fails to spawn, the current weapon stays equipped.
        if (go)
        {
            // The old weapon is destroyed, not pooled: its magazine subscribes to the weapon's
            // shots only in Awake, so a pooled copy would not count shots when reused.
            if (this.currentWeapon)
            {
                Destroy(this.currentWeapon.gameObject);
            }
            this.currentWeapon = go.GetComponent<Weapon>();
            // For example, a FireInterval of 0.25 gives four shots per second.
            this.FirePerSecond = 1 / this.currentWeapon.FireInterval;
            // The weapon copies the player's x scale only once, at equip time.
            this.currentWeapon.transform.localScale = this.transform.localScale;
            go.transform.parent = this.FireCotainer;
            go.transform.localPosition = Vector3.zero;
        }
    }
    public void UnEquip()
    {
        Singleton<ObjectPool>.me.DestoryObject(this.currentWeapon.gameObject);
        this.currentWeapon = null;
    }
    public void Fire()
    {
        // The cooldown restarts even when no weapon is equipped.
        this.LastShootTime = Time.time;
        if (this.currentWeapon)
        {
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
            this.currentWeapon.Fire();
        }
    }
    public void HitDiCi()
    {
    }
    EnemyGet tempEnemyGetter;
    Enemy tempEnemy;
    Vector3 tempHurtDirection;
    JianCi tempJianci;
    public void HitJianci(Collider2D other)
    {
        // Hits are ignored during invulnerability and before Begin. Damage is Attack * (1 -
        // DefenseRate), truncated: Attack 30 with DefenseRate 0.25 gives 22, and Hurt raises
        // anything below 1 to 1.
        if (Time.time < NextHurtTime)
        {
            return;
        }
        if (this.IsCantouch == false)
        {
            return;
        }
        tempJianci = other.gameObject.GetComponent<JianCi>();
        if (tempJianci)
        {
            this.Hurt((int)(tempJianci.Attack * (1 - this.AttrData.DefenseRate)), other);
        }
    }
    #region 敌人子弹
    public void HitEnemyBullet(Collider2D other)
    {
        // The bullet's EnemyGet leads to an enemy whose BulletAttack is used as the damage.
        tempEnemy = other.GetComponent<EnemyGet>().enemy;
        this.HitEnemyOrBullet(other, tempEnemy.data.BulletAttack);
    }
    #endregion
    public void HitEnemy(Collider2D other)
    {
        // The enemy is found either on the collider itself or through an EnemyGet component.
        tempEnemy = other.gameObject.GetComponent<Enemy>();
        if (tempEnemy == null)
        {
            tempEnemyGetter = other.gameObject.GetComponent<EnemyGet>();
            if (tempEnemyGetter)
            {
                tempEnemy = tempEnemyGetter.enemy;
            }
        }
        this.HitEnemyOrBullet(other, tempEnemy.data.Attack);
    }
    public void HitEnemyOrBullet(Collider2D other, float EnemyAttack)
    {
        if (Time.time < NextHurtTime)
        {
            return;
        }
        if (this.IsCantouch == false)
        {
            return;
        }
        tempEnemy = other.gameObject.GetComponent<Enemy>();
        if (tempEnemy == null)
        {
            tempEnemyGetter = other.gameObject.GetComponent<EnemyGet>();
            if (tempEnemyGetter)
            {
                tempEnemy = tempEnemyGetter.enemy;
            }
        }
        // Contact harms only while the enemy's IsAttacking is true; when no enemy is found,
        // nothing happens.
        if (tempEnemy)
        {
            if (tempEnemy.IsAttacking == false)
            {
                return;
            }
        }
        if (tempEnemy)
        {
            // With DoubleAttackRate chance the damage is multiplied by DoubleAttackNumber: Attack
            // 10, DoubleAttackNumber 2 and DamageReduction 0.2 give 16, or 8 without the double.
            if (GUtil.RandomBool(tempEnemy.data.DoubleAttackRate))
            {
                this.Hurt(EnemyAttack * tempEnemy.data.DoubleAttackNumber * (1 - this.AttrData.DamageReduction), other);
            }
            else
            {
                this.Hurt(EnemyAttack * (1 - this.AttrData.DamageReduction), other);
            }
        }
    }
    #region 护盾与受伤
    GameObject tempPop;
    GameObject tempEffect;
    private float NextRecoverShieldTime;
    /// <summary>
    /// Seconds after any hit before shield regeneration may resume.
    /// </summary>
    private float DontRecoverTime = 4;
    /// <summary>
    /// Invulnerability lengths for a hit absorbed by the shield, a hit that breaks it, and a hit to
    /// Hp.
    /// </summary>
    public float HurtGodTime_shiled = 1;
    public float HurtGodTime_shiledbreak = 1;
    public float HurtGodTime = 1;
    /// <summary>
    /// HitJianci and HitEnemyOrBullet ignore hits until this time; the starting value of -1 lets
    /// the first hit through.
    /// </summary>
    private float NextHurtTime = -1;
    public void Hurt(float floatHurt, Collider2D other)
    {
        // Truncation and then a floor of 1: 0.4 becomes 1 and 2.9 becomes 2.
        int hurt = (int)floatHurt;
        if (hurt < 1)
        {
            hurt = 1;
        }
        float hurtGodTime = this.HurtGodTime;
        if (hurt < 0)
        {
            return;
        }
        if (other == null)
        {
            return;
        }
        Vector3 position = this.transform.position + new Vector3(0, this.GetComponent<BoxCollider2D>().bounds.extents.y, 0);
        // There are three tiers. A shield larger than the hit absorbs it. Otherwise any remaining
        // shield breaks and takes the whole hit, leaving Hp untouched (Shield 3 against hurt 4, or
        // Shield equal to hurt). Only with no shield left does Hp drop, clamped at 0.
        if (Shield > hurt)
        {
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Midium);
            Shield -= hurt;
            hurtGodTime = HurtGodTime_shiled;
            tempPop = Singleton<ObjectPool>.me.InstancePrefab("hitfont/Font3", position);
            ImageFont font = tempPop.GetComponent<ImageFont>();
            font.SetText("-" + hurt);
            ShakeScreen.me.Shake(2, 1);
        }
        else if (Shield > 0)
        {
            this.Shield = 0;
            TapticPlugin.TapticManager.Notification(TapticPlugin.NotificationFeedback.Warning);
            hurtGodTime = HurtGodTime_shiledbreak;
            tempEffect = Singleton<ObjectPool>.me.InstancePrefab("effect/jiguangyan_baohuzhao_hit", this.transform.position);
            tempEffect.GetComponent<Animator>().SetTrigger("start");
            tempEffect.transform.parent = this.transform;
            // The shield-break effect is parented to the player and centred on its sprite bounds,
            // so it moves with the body.
            tempEffect.transform.localPosition = this.GetComponent<SpriteRenderer>().sprite.bounds.center;
            tempPop = Singleton<ObjectPool>.me.InstancePrefab("hitfont/Font3", position);
            ImageFont font = tempPop.GetComponent<ImageFont>();
            font.SetText("-" + hurt);
            ShakeScreen.me.Shake(3, 2);
        }
        else
        {
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Heavy);

            this.Hp -= hurt;
            if (this.Hp < 0)
            {
                this.Hp = 0;
            }
            tempPop = Singleton<ObjectPool>.me.InstancePrefab("hitfont/Font4", position);
            ImageFont font = tempPop.GetComponent<ImageFont>();
            font.SetText("-" + hurt);
            ShakeScreen.me.Shake(2, 3);
        }
        Startup.me.playSound(33);
        // A killing hit skips knockback, invulnerability and the shield delay.
        if (Hp <= 0)
        {
            this.Die();
            return;
        }
        if (other != null)
        {
            tempHurtDirection = (this.transform.position - other.gameObject.transform.position).normalized;
            // Knockback weakens as the hit comes from higher up: a direction y of 1 (the hit comes
            // from directly below) gives 2000, 0 gives 1250, and -1 gives 500.
            float force = Mathf.Lerp(2000, 500, (tempHurtDirection.y - 1) / -2);
            this.rig.AddForce((this.transform.position - other.gameObject.transform.position).normalized * force);
        }
        // The invulnerability window and the shield regeneration delay both start now.
        NextHurtTime = Time.time + hurtGodTime;
        this.hurteffect.Begin(hurtGodTime);
        NextRecoverShieldTime = Time.time + this.DontRecoverTime;
    }
    #endregion
    public void Die()
    {
        Startup.me.BloodWarning.SetActive(false);
        Startup.me.playSound(31);
        SoundManager.Me.PauseBgm();
        // The sound and music changes above happen first; everything below is skipped while
        // NextHurtTime is still ahead.
        if (Time.time < NextHurtTime)
        {
            return;
        }
        this.gameObject.SetActive(false);
        Singleton<ObjectPool>.me.InstancePrefab("effect/DieScreenEffect", this.transform.position);
        Datapool.me.DeathCount += 1;
        // Each death raises DeathCount. While lives remain, one is spent and the relive dialog
        // opens after its delay; otherwise the fail page opens.
        if (Datapool.me.live > 0)
        {
            Datapool.me.live--;
            this.Invoke("ShowReliveDialog", Contant.DelayShowReliveDialogTime);
        }
        else
        {
            this.Invoke("ShowDieDialog", Contant.DelayShowDieDialogTime);
        }
        Pref3.Flush();
    }
    public void ShowReliveDialog()
    {
        Startup.me.UI_Relive.gameObject.SetActive(true);
    }
    public void ShowDieDialog()
    {
        Startup.me.UI_FailClearup.ShowClearUpPage(0, 0);
    }
    #region 飘
    Vector2 tempV;
    private void FixedUpdate()
    {
        this.rig.AddForce(this.ConstantForce * this.rig.mass);
        tempV = rig.velocity;
        // Only upward Y speed is capped, so falling speed is unlimited; on X, with MaxVelocity_X
        // 10, a speed of -13 becomes -10.
        if (rig && rig.velocity.y > MaxVelocity_Y)
        {
            tempV.y = MaxVelocity_Y;
        }

        if (rig && rig.velocity.x > MaxVelocity_X)
        {
            tempV.x = MaxVelocity_X;
        }
        if (rig && rig.velocity.x < -MaxVelocity_X)
        {
            tempV.x = -MaxVelocity_X;
        }
        rig.velocity = tempV;
    }
    #endregion
    public void GetWeapon(Collider2D other)
    {
        Player.me.Equip("Weapon/" + other.GetComponent<WeaponItem>().WeaponName);
        Singleton<ObjectPool>.me.DestoryObject(other.gameObject);
    }
    GameObject tempMagent;
    public void GetItem(Collider2D other)
    {
        // Pick is sent first without requiring a receiver; names not listed have no further
        // effect, and the item is returned to the pool in every case.
        other.SendMessage("Pick", SendMessageOptions.DontRequireReceiver);
        switch (other.GetComponent<Item>().ItemName)
        {
            case "item1":
                Debug.Log("item1");
                break;
            case "item4":
                this.screenBomb.Bomb();
                break;
            case "item3":
                this.Magnet(20);
                break;
            case "item5":
                this.Hp += HpItem;
                break;
            default:
                break;
        }
        Singleton<ObjectPool>.me.DestoryObject(other.gameObject);
    }
    Vector3 magnetScale;
    public void GetCoin(Collider2D other)
    {
        int num = other.GetComponent<Coin>().Number;
        Datapool.me.Coin += num;
        Singleton<ObjectPool>.me.DestoryObject(other.gameObject);
    }
    public void Magnet(float time)
    {
        // The magnet grows to a fixed scale. Cancelling any pending HideMagnet makes a second
        // pickup restart the 20-second timer instead of being cut short by the first.
        this.tempMagent.transform.localScale = new Vector3(10, 20, 10);
        this.CancelInvoke("HideMagnet");
        this.Invoke("HideMagnet", time);
    }
    void HideMagnet()
    {
        this.tempMagent.transform.localScale = this.magnetScale;
    }
    void OnCollection(int id, object value)
    {
        // The effect appears at the player's x and at the height of the weapon's first fire point,
        // parented so it follows the player; this needs currentWeapon with at least one FireList
        // entry.
        GameObject effect = Singleton<ObjectPool>.me.InstancePrefab("effect/effect_pickup", new Vector3(this.transform.position.x, currentWeapon.FireList[0].position.y, this.transform.position.z));
        effect.transform.parent = this.transform;
    }
    void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener((int)E_TunerEvent.Gun_NormalAttack, OnCollection);
        // CancelInvoke also stops any pending SlipWall_Jump, HideMagnet or dialog call.
        this.CancelInvoke();
    }
    public void Relive()
    {
        Startup.me.BattleParticle.SetActive(true);
        SoundManager.Me.ContinueBgm();
        // Relive returns the player to a fixed spawn point with full Hp; Reset then leaves
        // controls and gravity off until Begin runs.
        Player.me.transform.position = new Vector3(0, -9.7f, 0);
        this.gameObject.SetActive(true);
        this.Hp = this.MaxHp;
        this.Reset();
    }
    #region 走门
    public void EnterDoor(BoxCollider2D other)
    {
        // Doors are matched by GameObject name; any other name is ignored.
        switch (other.name)
        {
            case "door_up":
                LevelManager.me.EnterDoor(E_DoorDirection.up);
                break;
            case "door_right":
                LevelManager.me.EnterDoor(E_DoorDirection.right);
                break;
            case "door_down":
                LevelManager.me.EnterDoor(E_DoorDirection.down);
                break;
            case "door_left":
                LevelManager.me.EnterDoor(E_DoorDirection.left);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Three flash steps: a copy scaled to 20 fades out over 0.05 s and is hidden, a second copy at
    /// the player scales to 18 over 0.05 s and is hidden, and a third waits 0.17 s before fading
    /// over 0.4 s.
    /// </summary>
    IEnumerator ShowPlayerDieFlashEffect()
    {
        GameObject effect1 = GUtil.InstancePrefab("effect/flash_effect_img");
        effect1.transform.localScale = new Vector3(20, 20, 20);
        effect1.GetComponent<SpriteRenderer>().DOFade(0, 0.05f);
        yield return new WaitForSeconds(0.05f);
        effect1.gameObject.SetActive(false);
        GameObject effect2 = GUtil.InstancePrefab("effect/flash_effect_img", transform.position);
        effect2.transform.DOScale(new Vector3(18, 18, 18), 0.05f);
        yield return new WaitForSeconds(0.05f);
        effect2.gameObject.SetActive(false);
        GameObject effect3 = GUtil.InstancePrefab("effect/flash_effect_img", transform.position);
        yield return new WaitForSeconds(0.17f);
        effect3.GetComponent<SpriteRenderer>().DOFade(0, 0.4f);
    }
    #endregion
}
