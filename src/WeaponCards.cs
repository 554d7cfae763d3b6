/*
 * Card for a weapon upgrade, applied to the player's StatScript when clicked. _gunID picks one of
 * five guns and _rolledID one of five options. Options 1 to 4 are the same kinds for every gun
 * (damage flag, bullet speed, bullet size, fire rate), with only the fire rate value varying, and
 * option 5 is specific to the gun. Afterwards the CardManager is told of the pick, the card is
 * removed from it, and the card is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class WeaponCards : MonoBehaviour
{
    public int _gunID = 1;
    public int _rolledID = 1;
    StatScript _playerStats;
    CardManager _manager;

    // Start is called before the first frame update
    void Start()
    {
        // Found by object name, so the PlayerCharacter and Cards objects must exist when the card
        // starts.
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
        SoundManager.PlaySound(SoundType.Hover, 0.1f);
    }

    public void _clicked()
    {
        switch(_gunID)
        {
            case 1: //pistol
                switch (_rolledID)
                {
                    case 1: //dmg
                        _playerStats._extraDamage = true; 
                        break;
                    case 2: // bulletspeed
                        // Bullet speed adds 2 per pick and stacks. Bullet size, fire rate and the
                        // flags are set to fixed values, so picking those again changes nothing.
                        _playerStats._bulletSpeed += 2;
                        break;
                    case 3: //BULLETSIZE
                        _playerStats._bulletsize = 1.5f;
                        break;
                    case 4: //FIRE RATE
                        // Fire rate is set outright, replacing any earlier value: 1.5 for gun 1,
                        // 1.3 for gun 4 and 1.2 for the others.
                        _playerStats._fireRate = 1.5f;
                        break;
                    case 5: //pistol auto
                        _playerStats._pistolAuto = true;
                        break;
                }
            break;
            case 2: // smg
                switch (_rolledID)
                {
                    case 1: //dmg
                        _playerStats._extraDamage = true;
                        break;
                    case 2: // bulletspeed
                        _playerStats._bulletSpeed += 2;
                        break;
                    case 3: //BULLETSIZE
                        _playerStats._bulletsize = 1.5f;
                        break;
                    case 4: //FIRE RATE
                        _playerStats._fireRate = 1.2f;
                        break;
                    case 5: //smg burst
                        _playerStats._burstSmg = true;
                        break;
                }
                break;
            case 3: //rifle
                switch (_rolledID)
                {
                    case 1: //dmg
                        _playerStats._extraDamage = true;
                        break;
                    case 2: // bulletspeed
                        _playerStats._bulletSpeed += 2;
                        break;
                    case 3: //BULLETSIZE
                        _playerStats._bulletsize = 1.5f;
                        break;
                    case 4: //FIRE RATE
                        _playerStats._fireRate = 1.2f;
                        break;
                    case 5: //semi rifle
                        _playerStats._semiRifle = true;
                        // Subtracts from the current fire rate, so order matters. With 1.2 already
                        // set this gives 0.7, but taking the fire rate option afterwards sets 1.2
                        // again.
                        _playerStats._fireRate -= 0.5f;
                        break;
                }
                break;
            case 4:
                switch (_rolledID)
                {
                    case 1: //dmg
                        _playerStats._extraDamage = true;
                        break;
                    case 2: // bulletspeed
                        _playerStats._bulletSpeed += 2;
                        break;
                    case 3: //BULLETSIZE
                        _playerStats._bulletsize = 1.5f;
                        break;
                    case 4: //FIRE RATE
                        _playerStats._fireRate = 1.3f;
                        break;
                    case 5: //shotgun count
                        // Adds 3 per pick, so it stacks like bullet speed.
                        _playerStats._shotgunCount += 3;
                        break;
                }
                break;
            case 5://bolt action
                switch (_rolledID)
                {
                    case 1: //dmg
                        _playerStats._extraDamage = true;
                        break;
                    case 2: // bulletspeed
                        _playerStats._bulletSpeed += 2;
                        break;
                    case 3: //BULLETSIZE
                        _playerStats._bulletsize = 1.5f;
                        break;
                    case 4: //FIRE RATE
                        _playerStats._fireRate = 1.2f;
                        break;
                    // Option 5 for gun 5 changes no stat, and the card is still used up below.
                    case 5:
                        break;
                }
                break;
        }
        // Destroy is deferred to the end of the frame, so the manager can still reach this card
        // during _picked and _removeCard.
        _manager._picked();
        _manager._removeCard(this.gameObject);
        Destroy(this.gameObject);
    }
    
}
