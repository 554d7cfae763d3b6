using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Deals the upgrade cards of a reward: three weapon cards for the player's weapon or three ability
/// cards for the player's ultimate. Picking one card of a deal removes the whole deal.
/// </summary>
public class CardManager : MonoBehaviour
{
    public int _skills;
    [SerializeField] private GameObject _weaponCard;
    [SerializeField] private GameObject _abilityCard;
    private List<GameObject> _cards = new List<GameObject>();
    private StatScript _stats;

    void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
    }

    // Weapon IDs follow the cases of WeaponCards.
    public void _rollUpgrade()
    {
        int gunID = 0;
        switch (_stats._m1)
        {
            case "pistol":
                gunID = 1;
                break;
            case "smg":
                gunID = 2;
                break;
            case "rifle":
                gunID = 3;
                break;
            case "shotgun":
                gunID = 4;
                break;
            case "bazooka":
                gunID = 5;
                break;
        }
        for (int i = 0; i < 3; i++)
        {
            WeaponCards card = _deal(_weaponCard, i).GetComponent<WeaponCards>();
            card._gunID = gunID;
            card._rolledID = Random.Range(1, 6);
        }
    }

    // Ability IDs follow what each ability's upgrades in UltimateCards act on.
    public void _RollAbility()
    {
        int abilityID = 0;
        switch (_stats._space)
        {
            case "bigbomb":
                abilityID = 1;
                break;
            case "blackhole":
                abilityID = 2;
                break;
            case "shield":
                abilityID = 3;
                break;
            case "bounce":
                abilityID = 4;
                break;
            case "rof":
                abilityID = 5;
                break;
        }
        for (int i = 0; i < 3; i++)
        {
            UltimateCards card = _deal(_abilityCard, i).GetComponent<UltimateCards>();
            card._abilityID = abilityID;
            card._rolledID = Random.Range(1, 4);
        }
    }

    public void _picked()
    {
        foreach (GameObject card in _cards)
        {
            Destroy(card);
        }
        _cards.Clear();
    }

    public void _removeCard(GameObject card)
    {
        _cards.Remove(card);
    }

    // Cards stand side by side, centred on this object.
    private GameObject _deal(GameObject prefab, int slot)
    {
        GameObject card = Instantiate(prefab, transform.position + new Vector3((slot - 1) * 3f, 0, 0), Quaternion.identity);
        _cards.Add(card);
        return card;
    }
}
