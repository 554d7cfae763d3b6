/*
 * Controls a regular enemy whose _enemyID picks its mesh, movement pattern and weapon. After the
 * _wait delay, Update steers toward the player each frame and, for IDs 1 to 3, calls EnemyShooting
 * once _shotcd reaches zero. The shooting methods set _shotcd back, so the countdown here and the
 * reset there form one cycle. Ranged types hold a distance band around the player instead of
 * closing in. Entering a black hole trigger replaces all of this with a pull toward that object
 * until it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBehavior : MonoBehaviour
{
    //Movement
    private GameObject _player;
    public float _roateSpeed = 0.025f;
    public int _speed = 3;
    private Rigidbody2D _rb;
    public float _wait = 1f;
    [SerializeField]
    private MeshFilter _mesh;
    [SerializeField]
    private EnemyShooting _enemyShooting;
    //Enemy id
    public int _enemyID;
    //List for meshes
    [SerializeField]
    private List<Mesh> _meshList;
    public float _movementSpeed;
    public int _stopRange = 4;
    /// <summary>
    /// Distance in units that ranged enemies keep from the player; types 1 and 3 also use it plus 4
    /// as the outer edge of their band.
    /// </summary>
    public int _runRange = 4;
    /// <summary>
    /// Seconds until the next shot; counts down here and is reset by EnemyShooting after each shot.
    /// </summary>
    public float _shotcd;
    private GameObject _blackhole;
    private bool _suck;
    private float _dist;

    //collisions
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Type 0 passes through the player, the layout and walls; the others pass through the
        // player, the layout and other enemies.
        if (_enemyID == 0)
        {
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Layout" || collision.gameObject.tag == "Walls")
            {
                Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
            }
        }
        else
        {
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Layout" || collision.gameObject.tag == "Enemy")
            {
                Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
            }
        }
    }
    void Start()
    {
        // A shot is possible 1.5 to 2 s after spawn, once _wait has also passed.
        _shotcd = Random.Range(1.5f, 2f);
        _rb = GetComponent<Rigidbody2D>();
        // Type 4 reuses mesh index 2; other IDs index _meshList directly, so the list needs an
        // entry for each ID used.
        if (_enemyID != 4)
        {
            _mesh.mesh = _meshList[_enemyID];
        }
        else
        {
            _mesh.mesh = _meshList[2];
        }
        _mesh.transform.localScale = new Vector3(33, 33, 33);
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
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
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90f;
        Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        transform.localRotation = Quaternion.Slerp(transform.rotation, rotation, _roateSpeed);
    }

    void Update()
    {
        // Only counts down while positive; it stays at or below zero until a shooting method sets
        // it again.
        if (_shotcd > 0)
        {
            _shotcd -= Time.deltaTime;
        }
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
        if (_suck)
        {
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
            // Speed comes from _speed every frame once the wait has passed.
            _movementSpeed = _speed;
            if (_suck == false)
            {
                _dist = Vector2.Distance(transform.position, _player.transform.position);
                switch (_enemyID)
                {
                    case 0:
                        _lookAt();
                        // Type 0 only chases, flying straight along its facing.
                        _rb.velocity = transform.up * _movementSpeed;
                        break;
                    case 1:
                        _lookAt();
                        if (_shotcd <= 0)
                        {
                            _enemyShooting._fireRocket();
                        }
                        // With _runRange 4: at 8 or more units it closes in, under 4 it backs
                        // away, and between 4 and 8 it stops.
                        if (_dist >= _runRange + 4)
                        {
                            _rb.velocity = transform.up * _movementSpeed;
                        }
                        else if (_dist < _runRange)
                        {
                            // A negative max distance makes MoveTowards step away from the player.
                            transform.position = Vector2.MoveTowards(transform.position, _player.transform.position, -_movementSpeed * Time.deltaTime);
                        }
                        else
                        {
                            _rb.velocity = Vector3.zero;
                        }
                        break;
                    case 2:
                        _lookAt();
                        if (_shotcd <= 0)
                        {
                            _enemyShooting._fireBullet();
                        }
                        // Type 2 closes in until under _runRange, then stops while still turning
                        // and firing.
                        if (_dist >= _runRange)
                        {
                            _rb.velocity = transform.up * _movementSpeed;
                        }
                        else
                        {
                            _rb.velocity = Vector3.zero;
                        }
                        break;
                    case 3:
                        _lookAt();
                        if (_shotcd <= 0)
                        {
                            _enemyShooting._fireBurst();
                        }
                        if (_dist >= _runRange + 4)
                        {
                            _rb.velocity = transform.up * _movementSpeed;
                        }
                        else if (_dist < _runRange)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, _player.transform.position, -_movementSpeed * Time.deltaTime);
                        }
                        else
                        {
                            _rb.velocity = Vector3.zero;
                        }
                        break;
                    // Other IDs, such as 4, neither move nor fire here.
                    default:
                        break;
                }
            }
            else
            {
                // Pulled at _speed toward the black hole, with no turning and no shooting.
                _rb.velocity = Vector3.zero;
                transform.position = Vector2.MoveTowards(transform.position, _blackhole.transform.position, _movementSpeed * Time.deltaTime);
            }
        }
    }
}
