/*
 * Card for an ultimate ability upgrade, applied to the player's StatScript when clicked.
 * _abilityID picks one of five abilities and _rolledID one of three options. Option 1 of every
 * ability sets the same _furyNeeded value, while options 2 and 3 set stats specific to the
 * ability. After applying, the card calls CardManager's _picked and _removeCard and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class UltimateCards : MonoBehaviour
{
    public int _abilityID = 1;
    public int _rolledID = 1;
    StatScript _playerStats;
    CardManager _manager;

    // Start is called before the first frame update
    void Start()
    {
        // Found by object name, so a PlayerCharacter with StatScript and a Cards object with
        // CardManager must exist when the card starts.
        if(_playerStats == null)
        {
            _playerStats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }

        if(_manager == null)
        {
            _manager = GameObject.Find("Cards").GetComponent<CardManager>();
        }
    }

    public void _hover()
    {
    }

    public void _clicked()
    {
        // IDs outside the listed ranges change no stat, but the manager calls and Destroy below
        // still run, so the card is used up.
        switch (_abilityID)
        {
            case 1: //Fury
                switch (_rolledID)
                {
                    case 1: //fury
                        // Every option assigns a fixed value rather than adding, so picking the
                        // same option twice gives the same result as picking it once.
                        _playerStats._furyNeeded = 75;
                        break;
                    case 2: //Goliath
                        _playerStats._goliath = true;
                        break;
                    case 3: //Blasphemy
                        _playerStats._blasProc = true;
                        break;
                }
                break;
            case 2: //Hole
                switch(_rolledID)
                {
                    case 1:// hole
                        _playerStats._furyNeeded = 75;
                        break;
                    case 2:// massive
                        _playerStats._massive = true;
                        break;
                    case 3: //damage proc
                        _playerStats._damagingBH = true;
                        break;
                }
                break;
            case 3: //block
                switch(_rolledID)
                {
                    case 1: //block
                        _playerStats._furyNeeded = 75;
                        break;
                    case 2: //more block
                        _playerStats._shieldPlus = true;
                        break;
                    case 3: //chance to trap
                        _playerStats._trapShield = true;
                        break;
                }
                break;
            case 4: //ethereal knights
                switch (_rolledID)
                {
                    case 1: //ghosts
                        _playerStats._furyNeeded = 75;
                        break;
                    case 2: //bounces
                        _playerStats._bounces = 15;
                        break;
                    case 3: //bounce damage
                        _playerStats._bounceDamage = 7.5f;
                        break;
                }
                break;
            case 5: //fatedfire
                switch (_rolledID)
                {
                    case 1: //rate
                        _playerStats._furyNeeded = 75;
                        break;
                    case 2: //fire
                        _playerStats._firePower = true;
                        break;
                    case 3: //dmg
                        _playerStats._rofDamage = 7;
                        break;
                }
                break;
        }
        // Destroy takes effect at the end of the frame, so the card still exists during both
        // manager calls.
        _manager._picked();
        _manager._removeCard(this.gameObject);
        Destroy(this.gameObject);
    }
}
