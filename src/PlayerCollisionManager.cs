/*
 * Turns the player's trigger and collision contacts into pickups, damage or shield hits. Bits
 * raise a saved counter and are destroyed. Hostile contacts either pass through a name lookup that
 * picks a damage amount, or are absorbed by the shield state held in StatScript. Both damage paths
 * set _invunerable for 0.3 seconds and fire the _tookDamage animator trigger, so any further hit
 * in that window is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCollisionManager : MonoBehaviour
{
    private LevelManager _levelManager;
    /// <summary>
    /// Must be assigned in the inspector; HP and shield state are read and written directly on it.
    /// </summary>
    public StatScript _stats;//Refereces the StatScript to acess the stats needed for the script
    /// <summary>
    /// Set as soon as a damage coroutine starts, because StartCoroutine runs up to the first yield
    /// at once, so a second contact in the same frame already sees it as true.
    /// </summary>
    private bool _invunerable;
    private Animator _anim;
    void Start()
    {
        _anim = GetComponent<Animator>();
        // Needs a scene object named LevelManager; only its _noDamage flag is touched, cleared on
        // any HP loss.
        _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Bits are handled before the invulnerability check, so they are collected even during the
        // damage window.
        if (collision.gameObject.tag == "Bit")
        {
            SoundManager.PlaySound(SoundType.Currency, 0.01f);

            // Caps the saved total at 999: at 998 it becomes 999, and at 999 it stays.
            if (PlayerPrefs.GetFloat("bits") < 999)
            {

                PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") + 1);
            }

            Destroy(collision.gameObject);
        }

        if (_invunerable == false)
        {
            //when a falling hitbox is detected
            if (collision.gameObject.tag == "DA" || collision.gameObject.tag == "Enemy Hitbox")
            {
                if (_stats._shieldOn == false)
                {
                    _damageCheck(collision.gameObject.name);
                }
                else
                {
                    StartCoroutine(_shieldDamage());
                }
            }
            // With the shield up, spikes still deal 5 damage unless _trapShield is set, in which
            // case they cost one shield hit instead.
            if (collision.gameObject.tag == "spikes")
            {
                if (_stats._shieldOn == true)
                {
                    if (_stats._trapShield == false)
                    {
                        StartCoroutine(_takeDamage(5));
                    }
                    else
                    {
                        StartCoroutine(_shieldDamage());
                    }
                }
                else
                {
                    StartCoroutine(_takeDamage(5));
                }

            }
        }
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        //when a falling hitbox is detected
        if (_invunerable == false)
        {

            // Only the DA tag is handled for solid collisions; Enemy Hitbox counts only as a
            // trigger.
            if (collision.gameObject.tag == "DA")
            {
                if (_stats._shieldOn == false)
                {
                    _damageCheck(collision.gameObject.name);
                }
                else
                {
                    StartCoroutine(_shieldDamage());
                }
            }

        }
    }
    #region -Methods-
    //determines the damage the player would take from the different attacks
    private void _damageCheck(string objectName)
    {
        // Matches the exact GameObject name; Unity appends (Clone) to instantiated copies. Any
        // name not listed deals no damage.
        switch (objectName)
        {
            case "Boom(Clone)":
                StartCoroutine(_takeDamage(20));
                break;
            case "EnemyBullet(Clone)":
                StartCoroutine(_takeDamage(5));
                break;
            case "EnemyBoom(Clone)":
                StartCoroutine(_takeDamage(10));
                break;
            case "BossBurst(Clone)":
                StartCoroutine(_takeDamage(10));
                break;
            case "SmallBoom(Clone)":
                StartCoroutine(_takeDamage(5));
                break;
            case "BigBoom(Clone)":
                // With _blasProc set, this and GoliathBlast deal nothing rather than reduced
                // damage.
                if (_stats._blasProc == false)
                {
                    StartCoroutine(_takeDamage(30));
                }              
                break;
            case "Boom+(Clone)":
                StartCoroutine(_takeDamage(20));
                break;
            case "BoomDamage":
                StartCoroutine(_takeDamage(30));
                break;
            case "ballHitbox":
                StartCoroutine(_takeDamage(5));
                break;
            case "spikes":
                StartCoroutine(_takeDamage(5));
                break;
            case "GoliathBlast":
                if(_stats._blasProc == false)
                {
                    StartCoroutine(_takeDamage(30));
                }
                break;
        }
    }
    //Functions related to taking damage such as the siege being red and not being able to take damage
    private IEnumerator _shieldDamage()
    {
        // Each hit costs exactly one shield point whatever its damage. At 2 points ShieldHit4
        // plays; at 1 point ShieldHit3 plays as the shield drops to 0.
        if (_stats._shieldHp - 1 > 0)
        {
            SoundManager.PlaySound(SoundType.ShieldHit4, 0.05f);
        }
        else
        {
            SoundManager.PlaySound(SoundType.ShieldHit3, 0.05f);
        }
        _invunerable = true;
        _stats._shieldHp--;
        _anim.SetTrigger("_tookDamage");
        yield return new WaitForSeconds(0.3f);
        _invunerable = false;
    }
    private IEnumerator _takeDamage(float damage)
    {
        SoundManager.PlaySound(SoundType.PlayerDamage, 0.05f);
        _levelManager._noDamage = false;
        Debug.Log("took:" + damage.ToString() + "damage");
        _invunerable = true;
        // No floor is applied here; StatScript starts the death routine once _hp is 0 or below.
        _stats._hp -= damage;
        _anim.SetTrigger("_tookDamage");
        yield return new WaitForSeconds(0.3f);
        _invunerable = false;
    }
    #endregion
}
