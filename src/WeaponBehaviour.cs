/*
 * Fires the player's main weapon, skill and ultimate from the barrel transform, following the
 * string slots and upgrades in StatScript, and runs their timers. _shoot is gated by _rFire, which
 * Update restores when _shootTimer drains at a rate set by the weapon type. _skillFire is gated by
 * _coolDown, which it sets and Update counts down. _ult is gated by fury and spends all of it, and
 * Update also retires the shield once its hits run out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponBehaviour : MonoBehaviour
{
    //References to weapon projectiles
    [SerializeField] private float _coolDown;
    [SerializeField] private GameObject _pistolBullet;
    [SerializeField] private GameObject _smgBullet;
    [SerializeField] private GameObject _rifleBullet;
    [SerializeField] private GameObject _shotgunShell;
    [SerializeField] private GameObject _bazookaRocket;
    [SerializeField] private GameObject _bomb;
    [SerializeField] private GameObject _missile;
    [SerializeField] private GameObject _net;
    [SerializeField] private GameObject _burst;
    [SerializeField] private GameObject _heal;
    [SerializeField] private GameObject _bigBomb;
    [SerializeField] private GameObject _revolvingShield;
    [SerializeField] private GameObject _blackHole;
    [SerializeField] private GameObject _shield;
    [SerializeField] private GameObject _shieldParticle;
    [SerializeField] private GameObject _bounceShot;
    [SerializeField] private Transform _barrel;//the barrel/gun of the player
    public StatScript _stats;//the stats of the player
    /// <summary>
    /// Drains at _fireRate per second from 1, so shots per second roughly equal _fireRate.
    /// </summary>
    private float _shootTimer = 1;
    /// <summary>
    /// Overwritten every frame from the weapon type times the stat multiplier.
    /// </summary>
    private float _fireRate = 1;
    private bool _rFire = true;
    /// <summary>
    /// Base impulse added to the stat bonus; with _stats._bulletSpeed at 1, a bullet gets 11.
    /// </summary>
    private float _bulletSpeed = 10;

    #region -Weapon methods-
    //shooting logic for different weapons given the player has the chosen weapons
    public void _shoot()
    {
        if (_rFire == true)
        {
            // Any _m1 value, even one with no case, clears _rFire below and restarts the shot
            // timer.
            switch (_stats._m1)
            {
                case "rifle":
                    SoundManager.PlaySound(SoundType.Rifle, 0.05f);
                    GameObject rifleBullet = Instantiate(_rifleBullet, _barrel.position, _barrel.rotation);
                    rifleBullet.GetComponent<Rigidbody2D>().AddForce((_barrel.up * (_bulletSpeed + _stats._bulletSpeed)), ForceMode2D.Impulse);
            
                    break;
                case "smg":
                    if (_stats._burstSmg == false)
                    {
                        SoundManager.PlaySound(SoundType.Pistol, 0.05f);
                        GameObject smgBullet = Instantiate(_smgBullet, _barrel.position, _barrel.rotation);
                        smgBullet.GetComponent<Rigidbody2D>().AddForce((_barrel.up * (_bulletSpeed + _stats._bulletSpeed)), ForceMode2D.Impulse);
              
                    }
                    else
                    {
                        // Burst mode fires three bullets as one use of the shot timer.
                        StartCoroutine(_burstFire());

                    }
                    break;
                case "pistol":
                    SoundManager.PlaySound(SoundType.Rifle, 0.05f);
                    GameObject pistolBullet = Instantiate(_pistolBullet, _barrel.position, _barrel.rotation);
                    pistolBullet.GetComponent<Rigidbody2D>().AddForce((_barrel.up * (_bulletSpeed + _stats._bulletSpeed)), ForceMode2D.Impulse);
          
                    break;
                case "shotgun":
                    // The pellet count is a float compared against an int counter, so 10 fires 10
                    // pellets and 2.5 fires 3.
                    for (var i = 0; i < _stats._shotgunCount; i++)
                    {
                        SoundManager.PlaySound(SoundType.Shotgun, 0.005f);
                        GameObject shell = Instantiate(_shotgunShell, _barrel.position, _barrel.rotation);
                        // Random x and y offsets within plus or minus _shotgunSpread are added to
                        // the barrel direction before scaling, so pellets vary in both angle and
                        // speed.
                        shell.GetComponent<Rigidbody2D>().AddForce((_barrel.up + new Vector3(Random.Range(-_stats._shotgunSpread, _stats._shotgunSpread), Random.Range(-_stats._shotgunSpread, _stats._shotgunSpread), 0)) * (_bulletSpeed + _stats._bulletSpeed), ForceMode2D.Impulse);

                    }
                    break;
                case "bazooka":
                    SoundManager.PlaySound(SoundType.Rifle, 0.05f);
                    GameObject bazookaRocket = Instantiate(_bazookaRocket, _barrel.position, _barrel.rotation);
                    // Rockets use a fixed base of 7 instead of _bulletSpeed.
                    bazookaRocket.GetComponent<Rigidbody2D>().AddForce((_barrel.up * (7 + _stats._bulletSpeed)), ForceMode2D.Impulse);
             
                    break;
            }
            _rFire = false;
            
        }
    }
    //Aulity mechanic based on what ability the play has
    public void _ult()
    {
        // Fury must reach _furyNeeded; afterwards it is set to 0 rather than reduced, even if
        // _space matches no case.
        if (_stats._currentFury >= _stats._furyNeeded)
        {
            switch (_stats._space)
            {
                case "blackhole":
                    SoundManager.PlaySound(SoundType.UltCast, 0.01f);
                    GameObject hole = Instantiate(_blackHole, _barrel.position, _barrel.rotation);
                    // Ult projectiles use only the base speed of 10, with no stat bonus.
                    hole.GetComponent<Rigidbody2D>().AddForce((_barrel.up * _bulletSpeed), ForceMode2D.Impulse);
                    break;
                case "bounce":
                    SoundManager.PlaySound(SoundType.UltCast, 0.01f);
                    GameObject bounceShot = Instantiate(_bounceShot, _barrel.position, _barrel.rotation);
                    bounceShot.GetComponent<Rigidbody2D>().AddForce((_barrel.up * _bulletSpeed), ForceMode2D.Impulse);
                    break;
                case "shield":
                    SoundManager.PlaySound(SoundType.UltCast, 0.01f);
                    _shield.SetActive(true);
                    // Shield HP counts hits: 3, or 5 with _shieldPlus. PlayerCollisionManager
                    // removes one per absorbed hit, and StatScript turns _shieldOn off at 0.
                    _stats._shieldOn = true;
                    if (_stats._shieldPlus == false)
                    {
                        _stats._shieldHp = 3f;
                    }
                    else
                    {
                        _stats._shieldHp = 5f;
                    }
                    break;
                case "rof":
                    SoundManager.PlaySound(SoundType.UltCast, 0.01f);
                    // Spawned at the player's position with no rotation, not at the barrel.
                    Instantiate(_revolvingShield,this.gameObject.transform.position,Quaternion.identity);
                    break;
                case "bigbomb":
                    SoundManager.PlaySound(SoundType.UltCast, 0.01f);
                    GameObject bigBomb = Instantiate(_bigBomb, _barrel.position, _barrel.rotation);
                    bigBomb.GetComponent<Rigidbody2D>().AddForce((_barrel.up * _bulletSpeed), ForceMode2D.Impulse);
                    break;
            }

            _stats._currentFury = 0;
        }
        
    }
    //Ability mechanic based on what ability the play has with their respective cooldowns
    public void _skillFire()
    {
        if (_coolDown <= 0)
        {
            switch (_stats._m2)
            {
                case "bomb":
                    SoundManager.PlaySound(SoundType.SkillCast, 0.05f);
                    Instantiate(_bomb, _barrel.position, _barrel.rotation);
                    // Cooldowns divide by _cdReduction: a bomb at 10 with a reduction of 2 waits 5
                    // seconds, and a reduction of 0 gives infinity, so the skill never comes back.
                    _coolDown = 10 / _stats._cdReduction;
                    break;
                case "missile":
                    SoundManager.PlaySound(SoundType.SkillCast, 0.05f);
                    Instantiate(_missile, _barrel.position, _barrel.rotation);
                    _coolDown = 15 / _stats._cdReduction;
                    break;
                case "heal":
                    SoundManager.PlaySound(SoundType.SkillCast, 0.05f);
                    SoundManager.PlaySound(SoundType.Heal, 0.05f);
                    // Adds straight to _hp with no cap in this script.
                    _stats._hp += _stats._heal;
                    Instantiate(_heal, this.gameObject.transform.position, this.gameObject.transform.rotation);
                    _coolDown = 45 / _stats._cdReduction;
                    break;
                case "stun":
                    SoundManager.PlaySound(SoundType.SkillCast, 0.05f);
                    GameObject net = Instantiate(_net, _barrel.position, _barrel.rotation);
                    net.GetComponent<Rigidbody2D>().AddForce((_barrel.up * 15f), ForceMode2D.Impulse);
                    _coolDown = 10 / _stats._cdReduction;
                    break;
                case "burst":
                    StartCoroutine(_burstAbility());
                    // The cooldown starts at once, while the bursts are still being emitted.
                    _coolDown = 10 / _stats._cdReduction;

                    break;
            }
        }
    }
    //methods that are called when needed based on the weapon
    private IEnumerator _burstFire()
    {
        // Three bullets 0.05 seconds apart, each with its own sound.
        for (var i = 0; i < 3; i++)
        {
            SoundManager.PlaySound(SoundType.Pistol, 0.05f);
            GameObject bullet = Instantiate(_smgBullet, _barrel.position, _barrel.rotation);
            bullet.GetComponent<Rigidbody2D>().AddForce((_barrel.up * (_bulletSpeed + _stats._bulletSpeed)), ForceMode2D.Impulse);
    
            yield return new WaitForSeconds(0.05f);
        }
    }
    private IEnumerator _burstAbility()
    {
        // Emits _burstAmount bursts, 2 by default, spaced 0.3 seconds apart, or 0.5 with
        // _bigBurst.
        for (var i = 0; i < _stats._burstAmount; i++)
        {
            SoundManager.PlaySound(SoundType.SkillCast, 0.05f);
            SoundManager.PlaySound(SoundType.Burst, 0.01f);
            Instantiate(_burst, this.gameObject.transform.position, this.gameObject.transform.rotation);
            if(_stats._bigBurst == false)
            {
                yield return new WaitForSeconds(0.3f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
    #endregion

    void Update()
    {
        // Runs once when shield HP is exactly 0 with the shield off; the decrement to -1 keeps it
        // from repeating next frame.
        if(_stats._shieldOn == false && _stats._shieldHp == 0)
        {
            _shield.SetActive(false);
            _stats._shieldHp--;
            
            Instantiate(_shieldParticle, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }
        //cooldown for skill
        if (_coolDown > 0)
        {
            _coolDown -= Time.deltaTime;
        }
        //cool down for firing
        if (_rFire == false)
        {
            // The timer only drains after a shot; e.g. a rifle at multiplier 1 has _fireRate 8, so
            // the timer drains from 1 in 0.125 seconds.
            _shootTimer -= Time.deltaTime * _fireRate;
        }
        // Resets to exactly 1, so any overshoot below 0 is dropped and the next wait starts full.
        if (_shootTimer <= 0)
        {
            _rFire = true;
            _shootTimer = 1;
        }
        //changing the rate of fire based on multipliers
        switch (_stats._m1)
        {
            // The rate is set after the timer step, so a weapon change takes effect from the next
            // frame. A bazooka at 0.8 waits 1.25 seconds, and a burst smg at 3 fires a burst every
            // third of a second.
            case "rifle":
                _fireRate = 8f * _stats._fireRate;
                break;
            case "smg":
                if (_stats._burstSmg == false)
                {
                    _fireRate = 12 * _stats._fireRate;
                }
                else
                {
                    _fireRate = 3 * _stats._fireRate;
                }
                break;
            case "pistol":
                _fireRate = 5 * _stats._fireRate;
                break;
            case "shotgun":
                _fireRate = 1 * _stats._fireRate;
                break;
            case "bazooka":
                _fireRate = 0.8f * _stats._fireRate;
                break;
        }
    }

    
    

    


    
}
