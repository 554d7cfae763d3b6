/*
 * Level exit that, when the player enters it, starts the LevelManager's level transition and
 * stores this exit's rolled reward as _currentReward. Update keeps searching the scene until both
 * references are found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Exit : MonoBehaviour
{
    LevelManager _levelManager;
    GameObject _player;
    [SerializeField] int _exitId;

    // Update is called once per frame
    void Update()
    {
        if(_levelManager == null)
        {
            _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == _player.name)
        {
            // The coroutine runs only up to its first one-second wait here, so _currentReward is
            // set before _rollRewards replaces _r1 to _r3 for the next level.
            _levelManager._activateReset();
            switch(_exitId)
            {
                case 1:
                    _levelManager._currentReward = _levelManager._r1;
                    Debug.Log("picked reward" + _levelManager._r1);
                    break;
                case 2:
                    _levelManager._currentReward = _levelManager._r2;
                    break;
                case 3:
                    _levelManager._currentReward = _levelManager._r3;
                    break;
            }
        }
    }
}
