/*
 * Controls a reward door that shows a prompt while the player stands in its trigger, and opens
 * once the LevelManager reports that the room's conditions are met. Start fills in any missing
 * references, finding the prompt among all scene objects by a name tied to _id. Update counts
 * _doorTimer down and checks the condition for this door's id each frame. _openDoor sets _clear,
 * which stops both the condition checks and the prompt toggling.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    [SerializeField] GameObject _text;
    [SerializeField] GameObject _rewardImg;
    [SerializeField] LevelManager _levelManager;
    [SerializeField] int _id;
    Animator _anim;
    [SerializeField] bool _clear;
    /// <summary>
    /// Counts down to zero and stays there, so door 1 can no longer open once about 30 seconds have
    /// passed.
    /// </summary>
    public float _doorTimer = 30;
    // Start is called before the first frame update
    void Start()
    {
        if(_anim == null)
        {
            _anim = this.gameObject.GetComponent<Animator>();
        }

        if(_levelManager == null)
        {
            _levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        }

        if(_text == null)
        {
            // Passing true includes inactive objects, so a prompt that starts hidden is still
            // found. If several objects share the name, the last one in the array wins, and an _id
            // outside 1 to 3 leaves _text null.
            GameObject[] objectsToFind = Object.FindObjectsOfType<GameObject>(true);

            switch(_id)
            {
                case 1:
                    foreach (GameObject objInScene in objectsToFind)
                    {
                        if (objInScene.name == "d1")
                        {
                            _text = objInScene.gameObject;
                        }
                    }
                    break;
                case 2:
                    foreach (GameObject objInScene in objectsToFind)
                    {
                        if (objInScene.name == "d2")
                        {
                            _text = objInScene.gameObject;
                        }
                    }
                    break;
                case 3:
                    foreach (GameObject objInScene in objectsToFind)
                    {
                        if (objInScene.name == "d3")
                        {
                            _text = objInScene.gameObject;
                        }
                    }
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(_doorTimer > 0)
        {
            _doorTimer -= Time.deltaTime;
        }

        switch(_id)
        {
            case 1:
                // Door 1 also needs the timer still running, door 2 needs only cleared enemies and
                // a collected reward, and door 3 also needs _noDamage.
                if (_levelManager._noEnemies && _doorTimer > 0 && _levelManager._rewardCollected && !_clear)
                {
                    _openDoor();
                }
                break;

            case 2:
                if (_levelManager._noEnemies && _levelManager._rewardCollected && !_clear)
                {
                    _openDoor();
                }
                break;

            case 3:
                if (_levelManager._noEnemies && _levelManager._noDamage && _levelManager._rewardCollected && !_clear)
                {
                    _openDoor();
                }
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(!_clear && collision.name == "PlayerCharacter")
        {
            _text.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!_clear && collision.name == "PlayerCharacter")
        {
            _text.SetActive(false);
        }
    }

    void _openDoor()
    {
        _rewardImg.SetActive(true);
        _text.SetActive(false);
        // Once _clear is set, Update cannot open the door again and the trigger handlers stop
        // showing the prompt.
        _clear = true;
        _anim.SetTrigger("_open");
    }
}
