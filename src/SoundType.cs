/// <summary>
/// The sounds SoundManager can play. The value indexes SoundManager's soundList, so the Inspector
/// list follows this order.
/// </summary>
public enum SoundType
{
    Bomb,
    SMG,
    Pistol,
    Burst,
    Hitmarker,
    Hitmarker2,
    EnemyDeath,
    Hover,
    ClickDown,
    ClickUp,
    Currency,
    ShieldHit3,
    ShieldHit4,
    PlayerDamage,
    Pickup,
    UltCast,
    Door1,
    Heal,
    Stun,
    Rifle,
    Shotgun,
    SkillCast,
    BigBomb,
    Blackhole,
    Bounce1,
    Bounce2,
    ROF1,
    SkinChange
}
