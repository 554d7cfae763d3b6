/*
 * Holds the player's tunable stats and loadout as public fields that the combat scripts read and
 * change. Each frame it enforces a few rules on them: death at zero HP, shield shutdown at zero
 * shield HP, a fury cap, and the automatic-fire mode implied by the main weapon and its upgrades.
 */
using System.Collections;
using UnityEngine;

public class StatScript : MonoBehaviour
{
    //Starting stats to be used through out the game
    public float _hp = 100;
    [SerializeField] private GameObject _deathParticle;
    public float _maxFury = 100;
    public float _maxStamina = 100;
    public float _stamina = 100;
    /// <summary>
    /// The weapon and ability slots are matched as exact lowercase strings by WeaponBehaviour; a
    /// name with no case there does nothing.
    /// </summary>
    public string _m1 = "pistol";
    public string _m2 = "default";
    public string _shift = "default";
    public string _space = "default";
    public float _shotgunSpread = 0.5f;
    public float _shotgunCount = 10;
    public float _fireRate = 1;
    public float _bulletSpeed = 1;
    public float _bulletsize = 1;
    public float _cdReduction = 1;
    public float _missileHandling = 0.005f;
    public float _missileSpeed = 5;
    public float _heal = 10;
    public bool _fullAuto;
    [SerializeField] private LevelManager _lvl;
    public int _abilities;
    public bool _pistolAuto;
    public bool _semiRifle;
    public bool _burstSmg;
    public int _burstAmount = 2;
    public float _stunDuration = 1.5f;
    public float _stunSize = 1;
    public float _furyGain = 5;
    public float _furyNeeded = 100;
    public bool _extraDamage;
    public float _rofDamage = 4;
    public bool _bombPlus;
    public bool _bombDamage;
    public bool _rage;
    public bool _bigBurst;
    public bool _goliath;
    public bool _blasProc;
    public bool _massive;
    public float _bounces = 10;
    public float _bounceDamage  = 5;
    public bool _damagingBH;
    public float _currentFury;
    /// <summary>
    /// Counts shield hits left, not damage; it starts at 0, so the shield starts off.
    /// </summary>
    public float _shieldHp;
    public bool _shieldOn;
    public bool _shieldPlus;
    public bool _trapShield;
    public bool _firePower;
   
    private void Update()
    {
        if (_lvl == null)
        {
            // The lookup repeats each frame while the reference is null and needs a scene object
            // named LevelManager.
            _lvl = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }

        //when hp is 0 start dying
        if (_hp <= 0)
        {
            // The routine deactivates this object within the same call, so Update stops and the
            // routine does not start again.
            StartCoroutine(_death());
        }
        //when shieldhp is 0 turn the shield off
        if(_shieldHp <= 0)
        {
            _shieldOn = false;
        }
        // Clamps fury, e.g. 130 becomes 100.
        if(_currentFury > _maxFury)
        {
            _currentFury = _maxFury;
        }

        //when certain weapons are on, turn on or off the automatic as a method of balence
        switch (_m1)
        {
            // Rifle and smg are automatic unless their semi or burst upgrade is set, the pistol
            // only with _pistolAuto, and shotgun and bazooka never; any other _m1 leaves _fullAuto
            // as it was.
            case "rifle":
                if (_semiRifle == false)
                {
                    _fullAuto = true;
                }
                else
                {
                    _fullAuto = false;
                }
                break;
            case "smg":
                if (_burstSmg == false)
                {
                    _fullAuto = true;
                }
                else
                {
                    _fullAuto = false;
                }
                break;
            case "pistol":
                if(_pistolAuto == false)
                {
                    _fullAuto = false;
                }
                else
                {
                    _fullAuto = true;
                }
                break;
            case "shotgun":
                _fullAuto = false;
                break;
            case "bazooka":
                _fullAuto = false;
                break;
        }
    }
    //when the player dies do animations and other methods
    private IEnumerator _death()
    {
        SoundManager.PlaySound(SoundType.EnemyDeath, 0.05f);
        // Hides the first MeshRenderer found on this object or its children, and the particle
        // spawns at the same position.
        gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
        Instantiate(_deathParticle, this.gameObject.transform.position, this.gameObject.transform.rotation);
        this.gameObject.SetActive(false);
        // Still runs after deactivation, because the coroutine executes synchronously up to its
        // first yield.
        _lvl._loss = true;
       
        yield return new WaitForEndOfFrame();
    }
    
   
}
