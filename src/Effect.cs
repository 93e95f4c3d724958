/*
 * Effect components apply a skill's result when the owning Stone fires them. The base DoEffect
 * shows an optional head tip, and each subclass calls it and then changes shared state, mostly
 * Datapool skill fields or the player's current weapon, or spawns a guard. Stone adds the
 * component and sets stone and Number, which subclasses use as the amount, cast to int where the
 * target is an integer. Effect22 and Effect23 do nothing beyond the tip in DoEffect: Effect7 reads
 * Effect22's Number, and Effect23 acts once in Start.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    //生效的数值
    public float Number;
    public Stone stone;
    /// <summary>
    /// This path is passed to HeadPop.Tip, and an empty value shows no tip.
    /// </summary>
    public string HeadTipPath = "";

    public virtual void DoEffect()
    {
        if (!string.IsNullOrEmpty(HeadTipPath))
            Startup.me.HeadPop.Tip(HeadTipPath);
    }
}


/// <summary>
/// 子弹
/// </summary>
public class Effect1 : Effect
{
    void Start()
    {
        // The path is built in Start, after Stone has set Number, so a Number of 2 gives
        // headtip/headtip_bulletup2.
        HeadTipPath = "headtip/headtip_bulletup" + this.Number;
    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.CurrentBulletNumber += (int)this.Number;

        // The count is capped at the gun level's Desc3Number. With 5 bullets, a Number of 2 and a
        // cap of 6, it becomes 6.
        if (Datapool.me.CurrentBulletNumber > (int)Datapool.me.selectGunLevelData.Desc3Number)
        {
            Datapool.me.CurrentBulletNumber = (int)Datapool.me.selectGunLevelData.Desc3Number;
        }
    }
}




/// <summary>
/// 二连射
/// </summary>
public class Effect2 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    void OnDestroy()
    {
        this.CancelInvoke();
    }

    public override void DoEffect()
    {
        base.DoEffect();
        if (Player.me.currentWeapon is BowWeapon)
        {
            var bow = Player.me.currentWeapon as BowWeapon;
            // This schedules one extra DoFire on the bow, half its Interval later, for example 0.2
            // s for an interval of 0.4. Other weapons get only the tip.
            bow.Invoke("DoFire", bow.Interval / 2);
            Debug.Log("Effect2");
        }
    }
}
/// <summary>
/// 扩散度
/// </summary>
public class Effect3 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();

        Datapool.me.SkillFix_CommonBulletNumber += ((int)this.Number);
    }
}
/// <summary>
/// 弹攻击力
/// </summary>
public class Effect4 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_BounceBulletDamage += this.Number;
    }
}



public class Effect5 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // This raises event 9 with no payload, and whatever subscribes to that event does the
        // work.
        Singleton<TunerEventMgr>.me.DispatchEvent(9, null);
    }
}



public class Effect6 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // The value is assigned, not added, so repeated triggers keep the last Number instead of
        // stacking.
        Datapool.me.SkillFix_NextDamageFix = this.Number;
    }
}

public class Effect7 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // Each trigger spawns a new guard at the player with Number as its fire interval. An
        // Effect22 on the player object adds its Number to the guard's DamageFix.
        var hunter = GUtil.InstancePrefab("Guard/Guard1");
        hunter.transform.position = Player.me.transform.position;
        var hunterControl = hunter.GetComponent<Guard>();
        hunterControl.FireInterval = this.Number;

        var f22 = Player.me.GetComponent<Effect22>();
        if (f22 != null)
        {
            hunterControl.DamageFix += f22.Number;
        }
    }
}
/// <summary>
/// 穿甲
/// </summary>
public class Effect8 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // Only the weapon that is current when this fires is changed.
        Player.me.currentWeapon.BulletNameSuffix = "_mao";
    }
}


/// <summary>
/// 攻击增幅
/// </summary>
public class Effect9 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_DamageFix += this.Number;
    }
}


/// <summary>
/// 散弹最大数量
/// </summary>
public class Effect10 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // Only a shotgun is changed, and other weapons get the tip alone.
        if (Player.me.currentWeapon is ShotGunWeapon)
        {
            (Player.me.currentWeapon as ShotGunWeapon).SetFireList2();
        }
    }
}

/// <summary>
/// 散弹数量
/// </summary>
public class Effect11 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_ShotGunBulletNumber += (int)this.Number;
    }
}

/// <summary>
/// 激光穿透
/// </summary>
public class Effect12 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        // Effect14 writes the same BakBulletName field, so whichever triggers later wins.
        Player.me.currentWeapon.BakBulletName = "bullet/BowBulletThrough";

    }
}

/// <summary>
/// 技能概率提升
/// </summary>
public class Effect13 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();

        // This raises the rate for skill id 2, which Stone.DoEffect adds to param_rate for stones
        // whose SkillId is 2.
        Datapool.me.AddSkillRateInc(2, this.Number);
    }
}
/// <summary>
/// 螺旋弹 大
/// </summary>
public class Effect14 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Player.me.currentWeapon.BakBulletName = "bullet/BounceBullet_Big";
    }
}


public class Effect15 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_SmallRPGNumber += this.Number;
    }
}

public class Effect16 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_SecondDamageFix += this.Number;
    }
}

public class Effect17 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_WallChainNumber += (int)this.Number;
    }
}


public class Effect18 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_WallChainDamageFix += this.Number;
    }
}

public class Effect19 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_ChainTimeNumber += (int)this.Number;
    }
}

public class Effect20 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.SkillFix_ChainTimeDamageFix += this.Number;
    }
}


public class Effect21 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
        Datapool.me.RPG_AimLevel += (int)this.Number;
    }
}



/// <summary>
/// 第一发的增幅
/// </summary>
public class Effect22 : Effect
{
    void Start()
    {

    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        // This shows only the tip; Effect7 reads this component's Number.
        base.DoEffect();
    }
}



/// <summary>
/// RPG护盾
/// </summary>
public class Effect23 : Effect
{
    void Start()
    {
        // This acts once when the component starts, after Stone has set Number. A pooled Guard_RPG
        // is placed at the player with Number as its FireNumber and becomes Player.me.RpgGuard.
        var rgpGuard = Singleton<ObjectPool>.me.InstancePrefab("Guard/Guard_RPG");
        rgpGuard.transform.position = Player.me.transform.position;
        var ex = rgpGuard.GetComponent<Guard_RPG>();
        ex.FireNumber = (int)this.Number;
        Debug.Log(this.Number);
        Player.me.RpgGuard = ex;
    }
    void Update()
    {

    }

    public override void DoEffect()
    {
        base.DoEffect();
    }
}
