/*
 * Holds the state of a run: the current level, a reward roll for each exit, the chosen reward and
 * the room flags that doors read. Each frame, Update polls for enemies, finds the player, the four
 * door objects and the map again when they are missing, and spawns one reward once the room is
 * empty. An exit calls _activateReset, whose coroutine fades the screen, moves the player away,
 * advances the level, rerolls rewards, replaces the doors, and lays out the next room with its
 * enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Reset to true at each level change, and door 3 requires it.
    /// </summary>
    public bool _noDamage = true;
    public int _currentLevel;
    public float _time;
    /// <summary>
    /// Reward type offered behind each exit, from 0 to 3. RewardScript handles 0 with an ability
    /// roll, 1 with bits, 2 with health and 3 with an upgrade roll.
    /// </summary>
    public int _r1;
    public int _r2;
    public int _r3;
    public int _currentReward;
    public bool _noEnemies;
    public bool _win;
    public bool _loss;
    public float _bits;
    [SerializeField] EnemySpawner _spawner;
    GameObject _d0;
    GameObject _d1;
    GameObject _d2;
    GameObject _d3;
    [SerializeField] GameObject _tutorial;
    GameObject _player;
    public GameObject _map;
    public GameObject _d0new;
    public GameObject _d1new;
    public GameObject _d2new;
    public GameObject _d3new;
    public GameObject _fade;
    public GameObject _reward;
    /// <summary>
    /// Keeps the reward spawn to once per level, and _greatReset clears it.
    /// </summary>
    bool _rewardSpawned;
    public bool _rewardCollected;

    // Start is called before the first frame update
    void Start()
    {
        // Time scale persists across scene loads, so it is set back to normal speed here.
        Time.timeScale = 1;

        _rollRewards();
    }

    // Update is called once per frame
    void Update()
    {
        // Because this polls by tag, _noEnemies becomes true on any frame with no Enemy-tagged
        // object, including before a spawner has placed any.
        if(GameObject.FindGameObjectsWithTag("Enemy").Length == 0)
        {
            _noEnemies = true;
        }
        else
        {
            _noEnemies = false;
        }


        _time += Time.deltaTime;
        if(_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }

        // _greatReset destroys these objects, and a destroyed object compares equal to null, so
        // these checks search again on later frames for whatever then carries the tag.
        if(_d0 == null)
        {
            _d0 = GameObject.FindGameObjectWithTag("d0");
        }

        if (_d1 == null)
        {
            _d1 = GameObject.FindGameObjectWithTag("d1");
        }
        if (_d2 == null)
        {
            _d2 = GameObject.FindGameObjectWithTag("d2");
        }
        if (_d3 == null)
        {
            _d3 = GameObject.FindGameObjectWithTag("d3");
        }

        if(_map == null)
        {
            _map = GameObject.FindGameObjectWithTag("Layouts");
        }

        if(_noEnemies && !_rewardSpawned)
        {
            //spawn reward
            Instantiate(_reward, new Vector3(0, 3.5f, -4.5f), Quaternion.identity);
            _rewardSpawned = true;
        }
    }

    public void _activateReset()
    {
        // Started by name, so this string must match the coroutine method's name.
        StartCoroutine("_greatReset");
    }

    public void _rollRewards()
    {
        // Random.Range with int arguments excludes the upper bound, so each roll is 1, 2 or 3.
        // Levels 4 and 9 set all three to 0, while level 14 or any unlisted level keeps the
        // previous values.
        switch (_currentLevel)
        {
            case 0:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 1:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 2:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 3:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 4:
                // Rolls happen after _currentLevel is incremented. Leaving level 3 makes level 4
                // roll 0s, so any exit from level 4 stores 0, and the boss room at level 5 then
                // spawns reward 0.
                _r1 = 0;//boss
                _r2 = 0;
                _r3 = 0;
                break;
            case 5:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 6:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 7:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 8:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 9:
                _r1 = 0;//boss
                _r2 = 0;
                _r3 = 0;
                break;
            case 10:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 11:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 12:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 13:
                _r1 = Random.Range(1, 4);
                _r2 = Random.Range(1, 4);
                _r3 = Random.Range(1, 4);
                break;
            case 14:
                break;
        }

        Debug.Log(_r1 + " " + _r2 + " " + _r3 + " " + "Current reward: " + _currentReward);
    }

    IEnumerator _greatReset()
    {
        _fade.GetComponent<Animator>().SetTrigger("_fade");

        // Moves the player off the room during the fade, and Movement's _levelChange stays true
        // for both waits.
        _player.transform.position = new Vector3(0, -30, 0);
        _player.GetComponent<Movement>()._levelChange = true;

        // StartCoroutine returns to its caller at this yield, so Exit's reward assignment runs
        // while the screen fades.
        yield return new WaitForSeconds(1);
        
        _rewardSpawned = false;
        _rewardCollected = false;
        _noDamage = true;

        // The increment comes before the roll and the layout switch, so both use the new level
        // number.
        _currentLevel++;
        _rollRewards();

        _player.transform.position = new Vector3(0, -4.5f, 0);

        // Each door is replaced by a fresh prefab instance at the same spot. Instantiating first
        // reads the position before Destroy.
        Instantiate(_d0new, _d0.transform.position, Quaternion.identity);
        Destroy(_d0);

        Instantiate(_d1new, _d1.transform.position, Quaternion.identity);
        Destroy(_d1);

        Instantiate(_d2new, _d2.transform.position, Quaternion.identity);
        Destroy(_d2);

        Instantiate(_d3new, _d3.transform.position, Quaternion.identity);
        Destroy(_d3);


        // Levels 5, 10 and 15 get the boss layout and a boss spawn. Levels 1 to 4, 6 to 9 and 11
        // to 14 roll a normal layout with _spawn1, _spawn2 and _spawn3 respectively. Any other
        // level only gets new doors.
        switch (_currentLevel)
        {
            case 1:
                _spawner._spawn1();
                _map.GetComponent<MapBehavior>()._rollLayout();
                break;
            case 2:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn1();
                break;
            case 3:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn1();
                break;
            case 4:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn1();
                break;
            case 5:
                _map.GetComponent<MapBehavior>()._boosLayout();
                _spawner._boss1();
                break;
            case 6:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn2();
                break;
            case 7:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn2();
                break;
            case 8:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn2();
                break;
            case 9:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn2();
                break;
            case 10:
                _map.GetComponent<MapBehavior>()._boosLayout();
                _spawner._boss2();
                break;
            case 11:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn3();
                break;
            case 12:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn3();
                break;
            case 13:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn3();
                break;
            case 14:
                _map.GetComponent<MapBehavior>()._rollLayout();
                _spawner._spawn3();
                break;
            case 15:
                _map.GetComponent<MapBehavior>()._boosLayout();
                _spawner._boss3();
                break;
        }
        yield return new WaitForSeconds(1);
        // Cleared after a second wait, so _levelChange stays true for about two seconds in all.
        _player.GetComponent<Movement>()._levelChange = false;
    }
}
