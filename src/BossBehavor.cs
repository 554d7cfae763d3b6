/*
 * Runs a boss that turns toward the player, flies forward and, every few seconds, rolls a random
 * attack chosen by _bossID. Update counts _shotcd down; when it runs out, _roll starts an attack
 * coroutine, the cooldown is reset and _wait pauses steering for half a second. Attacks spawn
 * prefabs at the _barrel1 and _barrel2 transforms or at the boss itself. Entering a black hole
 * trigger switches movement to a pull toward that object until it is destroyed. Destroying the
 * boss on level 15 sets the level manager's win flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossBehavor : MonoBehaviour
{
    //Movement
    private GameObject _player;
    private LevelManager _lvl;
    public float _movementSpeed = 1f;
    public float _roateSpeed = 0.025f;
    private Rigidbody2D _rb;
    private Animator _anim;
    /// <summary>
    /// Seconds left before Update steers or moves the boss again; each attack roll sets it to 0.5.
    /// </summary>
    public float _wait = 1f;
    //Enemy id
    public int _bossID;
    [SerializeField]
    private List<Transform> _barrel1;
    [SerializeField]
    private List<Transform> _barrel2;
    [SerializeField]
    private GameObject _missile, _bullet, _burst, _enemy;
    /// <summary>
    /// Seconds until the next attack roll; the inspector value delays the first roll.
    /// </summary>
    public float _shotcd;
    private GameObject _blackhole;
    /// <summary>
    /// Set when a black hole trigger is entered and cleared in Update once that object is gone.
    /// </summary>
    private bool _suck;
    void Start()
    {
        _anim = GetComponent<Animator>();
        _rb = GetComponent<Rigidbody2D>();
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
        _lvl = GameObject.Find("LevelManager").GetComponent<LevelManager>();
    }
    private void OnDestroy()
    {
        // Only a boss destroyed while the level is 15 sets the win flag.
        if (_lvl._currentLevel == 15)
        {
            _lvl._win = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Unity adds a "(Clone)" suffix to the names of instantiated copies, so this matches
        // spawned copies of an object named Suck.
        if (collision.gameObject.name == "Suck(Clone)")
        {
            _blackhole = collision.gameObject;
            _suck = true;
        }
    }
    //Lookat function, rotate towards the player
    private void _lookAt()
    {
        Vector2 dir = _player.transform.position - transform.position;
        // Atan2 gives the angle from the x axis; subtracting 90 degrees points the boss's up axis,
        // which it moves along, at the player.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90f;
        Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        // Each frame closes a fraction _roateSpeed of the remaining angle, so with 0.025 the boss
        // turns slowly.
        transform.localRotation = Quaternion.Slerp(transform.rotation, rotation, _roateSpeed);
    }
    // Update is called once per frame
    void Update()
    {
        if (_shotcd <= 0)
        {
            StartCoroutine(_roll());
            // Higher IDs attack more often: ID 1 waits 4 s, ID 2 waits 3 s and ID 3 waits 2 s.
            _shotcd = 4 - _bossID + 1;
            // Pauses steering for half a second after each roll; this method does not change the
            // velocity meanwhile.
            _wait = 0.5f;
        }
        else
        {
            _shotcd -= Time.deltaTime;
        }
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
        if (_suck)
        {
            // Unity reports a destroyed object as null, so the pull ends once the black hole
            // disappears.
            if (_blackhole == null)
            {
                _suck = false;
            }
        }
        if (_wait >= 0)
        {
            _wait -= Time.deltaTime;
        }
        else
        {
            if (_suck == false)
            {
                _lookAt();
                // Moves along the facing direction, which _lookAt turns toward the player.
                _rb.velocity = transform.up * _movementSpeed;
            }
            else
            {
                // While pulled, the boss stops, then is moved directly toward the hole at normal
                // speed and stops turning toward the player.
                _rb.velocity = Vector2.zero;
                transform.position = Vector2.MoveTowards(transform.position, _blackhole.transform.position, _movementSpeed * Time.deltaTime);
            }
        }
    }
    private IEnumerator _roll()
    {
        //boss1
        if (_bossID == 1)
        {
            // Integer Random.Range excludes the upper bound, so x is 1 or 2 here.
            int x = Random.Range(1, 3);
            Debug.Log(x);

            switch (x)
            {
                case 1:
                    StartCoroutine(_fireMissile());
                    break;
                case 2:
                    StartCoroutine(_fireBurst());
                    break;
                default:
                    break;
            }
        }
        if (_bossID == 2)
        {
            int x = Random.Range(1, 4);
            Debug.Log(x);

            switch (x)
            {
                case 1:
                    StartCoroutine(_shoot());
                    break;
                case 2:
                    StartCoroutine(_fireMissile());
                    break;
                case 3:
                    StartCoroutine(_fireBurst());
                    break;
                default:
                    break;
            }
        }
        if (_bossID == 3)
        {
            // x is 1 to 4; boss 3 swaps the triple burst for barrel volleys and can call
            // reinforcements.
            int x = Random.Range(1, 5);
            Debug.Log(x);

            switch (x)
            {
                case 1:
                    StartCoroutine(_shoot());
                    break;
                case 2:
                    StartCoroutine(_fireMissile());
                    break;
                case 3:
                    StartCoroutine(_fireBurst1());
                    break;
                case 4:
                    StartCoroutine(_reeinforcements());
                    break;
                default:
                    break;
            }
        }
        // The chosen attack runs as its own coroutine, so this one ends without waiting for it.
        yield return new WaitForEndOfFrame();
    }
    private IEnumerator _shoot()
    {
        _anim.SetTrigger("attack");
        // Five rounds that fire one bullet per barrel with 0.1 s between shots, so with two
        // transforms in each list the attack lasts about 2 seconds.
        for (int i = 0; i < 5; i++)
        {
            foreach (Transform x in _barrel1)
            {
                SoundManager.PlaySound(SoundType.SMG, 0.05f);
                // Bullets spawn at z -5 with the barrel's rotation and get a single impulse of 7
                // along the barrel's up axis.
                GameObject bullet = Instantiate(_bullet, new Vector3(x.transform.position.x, x.transform.position.y, -5f), x.transform.rotation);
                bullet.GetComponent<Rigidbody2D>().AddForce(x.transform.up * 7f, ForceMode2D.Impulse);
                yield return new WaitForSeconds(0.1f);
            }
            foreach (Transform x in _barrel2)
            {
                SoundManager.PlaySound(SoundType.Pistol, 0.05f);
                GameObject bullet = Instantiate(_bullet, new Vector3(x.transform.position.x, x.transform.position.y, -5f), x.transform.rotation);
                bullet.GetComponent<Rigidbody2D>().AddForce(x.transform.up * 7f, ForceMode2D.Impulse);
                yield return new WaitForSeconds(0.1f);
            }
        }
        yield return new WaitForEndOfFrame();
    }
    //Fire missile form barrel2
    private IEnumerator _fireMissile()
    {
        // One missile per barrel2 transform, all in the same frame; no force is applied here.
        foreach (Transform x in _barrel2)
        {
            SoundManager.PlaySound(SoundType.SMG, 0.05f);
            Instantiate(_missile, new Vector3(x.transform.position.x, x.transform.position.y, -5f), x.transform.rotation);
        }
        yield return new WaitForEndOfFrame();
    }
    private IEnumerator _fireBurst()
    {
        // Three bursts 0.3 s apart from the boss's own position, each with an attack animation.
        for (int i = 0; i < 3; i++)
        {
            SoundManager.PlaySound(SoundType.Burst, 0.05f);
            _anim.SetTrigger("attack");
            Instantiate(_burst, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -0.1f), gameObject.transform.rotation);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForEndOfFrame();
    }
    private IEnumerator _fireBurst1()
    {
        // Five volleys 0.05 s apart; within a volley every barrel1 transform fires in the same
        // frame.
        for (int i = 0; i < 5; i++)
        {
            foreach (Transform x in _barrel1)
            {
                SoundManager.PlaySound(SoundType.Pistol, 0.05f);
                GameObject bullet = Instantiate(_bullet, new Vector3(x.transform.position.x, x.transform.position.y, -5f), x.transform.rotation);
                bullet.GetComponent<Rigidbody2D>().AddForce(x.transform.up * 7f, ForceMode2D.Impulse);
            }
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForEndOfFrame();
    }
    private IEnumerator _reeinforcements()
    {
        // Spawns one copy of _enemy at each barrel2 transform, with that barrel's rotation.
        foreach (Transform x in _barrel2)
        {
            SoundManager.PlaySound(SoundType.Hitmarker2, 0.05f);
            Instantiate(_enemy, new Vector3(x.transform.position.x, x.transform.position.y, -5f), x.transform.rotation);
        }
        yield return new WaitForEndOfFrame();
    }
}
