// The game's enums and id constants. Where code or data pins a value it is written out.

/// <summary>
/// Bag kinds; the value indexes the StringCache1 package key rows.
/// </summary>
public enum E_PackageType
{
    clothing = 1,
    glasses = 2,
    safecover = 3,
    part,
    stone,
}

/// <summary>
/// What a drop list entry gives (level and enemy drop sheets hold these values).
/// </summary>
public enum E_DropType
{
    none,
    closing = 1,
    glass = 2,
    safecover = 3,
    commonpart,
    specialpart,
    updatepart1,
    updatepart2,
    updatepart3,
    stone,
    coin,
}

/// <summary>
/// Attribute of an equipment or stone; the sheets' AttributeType columns and the saved
/// PackageItemAttrType values are these numbers.
/// </summary>
public enum E_AttributeType
{
    Hp,
    Defense,
    Shield,
    ShieldRecoverTime,
    AttackRate,
    ReloadRate,
    HpRate,
    DefenseRate,
    ShieldRate,
    ShieldRecoverTimeRate,
    DoubleHitRate,
    DoubleHitNumber,
}

public enum E_ItemType
{
    commonpart,
    specialpart,
    core,
    common,
    support,
    sandanstone,
    fantanstone,
    jiguangqiangstone,
    gongjianstone,
    huixuanqiustone,
    huojianstone,
    randomequiment,
    clothing,
    glasses,
    safecover,
}

public enum E_DropItemType
{
    juniorpart,
    middlepart,
    seniorpart,
    stone,
    equiment,
    part,
}

public enum E_PartType
{
    other,
    juniorpart,
    middlepart,
    seniorpart,
}

public enum E_DoorDirection
{
    up,
    right,
    down,
    left,
}

public enum E_RoomType
{
    enemy,
    Boss,
    portal,
    skillpoint,
}

public enum E_ConversationState
{
    hide,
    fullscreen,
    guidemask,
    transparent,
}

/// <summary>
/// The dialog sheet's MaskType column.
/// </summary>
public enum E_ConversationMaskType
{
    none,
    guide,
    fullscreen,
}

/// <summary>
/// The dialog sheet's DialogType column.
/// </summary>
public enum E_DialogType
{
    text,
    img,
    black,
}

public enum E_AwardType
{
    gun,
    coin2,
    coin3,
}

public enum RefreshType
{
    part,
    stone,
}

/// <summary>
/// Why a rewarded ad is shown.
/// </summary>
public enum AdType
{
    none,
    doubleAward,
    freeDimond,
    Revive,
    ShopBox,
}

/// <summary>
/// Kind of pickup that flies to a CollectionTargetPoint; event 10 carries one. The code names no
/// value.
/// </summary>
public enum E_CollectionItemType
{
}

/// <summary>
/// Gun ids (1-based, as Datapool's per-gun keys and the gun sheet count them).
/// </summary>
public static class E_BulletID
{
    public const int F_Shotgun = 1;
    public const int F_Arrow = 2;
    public const int F_Hope = 3;
    public const int F_Rocket = 4;
    public const int F_Laser = 5;
    public const int F_Langzi = 6;
}

/// <summary>
/// Event ids of TunerEventMgr. One id space: the listeners in Condition1-6 use the literal numbers
/// 0 (gun normal attack), 2 (enemy hit), 3 (enemy died), 4 (double hit), 5, 7 and 10 (collection),
/// and Effect5 raises 9, so the ids below that nobody listens to stay clear of those. A gun's
/// normal attack is raised as it fires, before each bullet exists (Weapon's onBeforeFire, the bow's
/// FireBullet), so a stone skill on firing (Condition5) may still change that shot's bullet.
/// </summary>
public static class E_TunerEvent
{
    public const int Gun_NormalAttack = 0;
    public const int Player_Jump = 1;
}

public static class TunerEventType
{
    public const int EnemyHited = 2;
    public const int EnemyDied = 3;
}

public static class TunerEvent
{
    public const int EVENT_ENEMYDIE = TunerEventType.EnemyDied;
    public const int EVENT_DOUBLEHIT = 4;
    public const int onBeforeFire = E_TunerEvent.Gun_NormalAttack;
    public const int onAfterFire = 12;
}

public static class EventID
{
    public const int PlayerJump = E_TunerEvent.Player_Jump;
    public const int FireBullet = E_TunerEvent.Gun_NormalAttack;
    public const int FireBulletEnd = 14;
}
