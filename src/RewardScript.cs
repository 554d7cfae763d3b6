/*
 * Pickup spawned by the LevelManager once a room is clear, whose look and effect both follow
 * LevelManager._currentReward. Start uses that value as an index into _matlist to set the
 * material. When the player touches it, it plays sounds, applies the effect, marks the reward
 * collected so doors can open, and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RewardScript : MonoBehaviour
{
    [SerializeField] List<Material> _matlist;
    [SerializeField] LevelManager _levelManager;
    [SerializeField] GameObject _player;
    [SerializeField] CardManager _cards;
    // Start is called before the first frame update
    void Start()
    {
        if(_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }

        if (_levelManager == null)
        {
            _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }
        
        // Indexed directly by the reward value, so _matlist needs entries for 0 to 3.
        this.gameObject.GetComponent<MeshRenderer>().material = _matlist[_levelManager._currentReward];
    }

    // Update is called once per frame
    void Update()
    {
        if (_levelManager == null)
        {
            _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }

        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }

        if (_cards == null)
        {
            _cards = GameObject.Find("Cards").GetComponent<CardManager>();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == _player.name)
        {
            SoundManager.PlaySound(SoundType.Pickup, 0.05f);
            // A value outside 0 to 3 plays only the pickup sound, and leaves the object in place
            // with _rewardCollected false.
            switch (_levelManager._currentReward)
            {
                case 0:
                    
                    SoundManager.PlaySound(SoundType.UltCast, 0.05f);
                    _cards._skills += 1;
                    _cards._RollAbility();
                    _levelManager._rewardCollected = true;
                    Destroy(this.gameObject);
                    break;
                case 1:
                    SoundManager.PlaySound(SoundType.Door1, 0.1f);
                    SoundManager.PlaySound(SoundType.Currency, 0.05f);
                    // Bits are stored in PlayerPrefs, and 20 is added only when the result stays
                    // below 999. For example, 970 becomes 990, but 980 stays 980 rather than being
                    // topped up.
                    if(PlayerPrefs.GetFloat("bits") + 20 < 999)
                        PlayerPrefs.SetFloat("bits", PlayerPrefs.GetFloat("bits") + 20);
                    _levelManager._rewardCollected = true;
                    Destroy(this.gameObject);
                    break;
                case 2:
                    SoundManager.PlaySound(SoundType.Door1, 0.1f);
                    SoundManager.PlaySound(SoundType.Heal, 0.05f);
                    _player.GetComponent<StatScript>()._hp += 20;
                    _levelManager._rewardCollected = true;
                    Destroy(this.gameObject);
                    break;
                case 3:
                    _cards._rollUpgrade();
                    _levelManager._rewardCollected = true;
                    Destroy(this.gameObject);
                    break;
            }
        }
    }
}
