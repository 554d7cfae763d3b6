/*
 * A homing rocket that flies at a steady 3 units per second along its up axis while turning
 * gradually toward the player. It explodes on touching the player or when its 5 second timer runs
 * out, and passes through bullets, walls, layout and enemies.
 */
using UnityEngine;

public class EnemyRocket : MonoBehaviour
{
    [SerializeField]
    private GameObject _boom;
    private GameObject _player;
    public GameObject _hitParticle;
    private Rigidbody2D _rb;
    private GameObject _target;
    /// <summary>
    /// Seconds until the rocket explodes on its own.
    /// </summary>
    private float _timer = 5;
    // Start is called before the first frame update
    void Start()
    {
        if (_player == null)
        {
            _player = GameObject.Find("PlayerCharacter");
        }
        _rb = gameObject.GetComponent<Rigidbody2D>();
    }

    //collision with walls and player
    private void OnCollisionEnter2D(Collision2D collision)
    {
        //Player
        if (collision.gameObject.tag == "Player")
        {
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        //Ignore enemy layers and bullets
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout" || collision.gameObject.tag == "Enemy")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        //Timers
        if (_timer > 0)
        {
            _timer -= Time.deltaTime;
        }
        else
        {
            // Only the timeout plays the bomb sound; a hit on the player spawns hit particles
            // instead.
            SoundManager.PlaySound(SoundType.Bomb, 0.01f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        //Find target
        if (_target != null)
        {
            _rotate();
        }
        else
        {
            // The target is filled in on one frame and turning starts on the next.
            _target = _player;
        }
    }
    private void FixedUpdate()
    {
        // Set on every physics step, so any push from outside is overwritten.
        _rb.velocity = transform.up * 3;
    }
    // Rotate towards targets with force
    private void _rotate()
    {
        Vector2 dir = _target.transform.position - gameObject.transform.position;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90f;
        Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        // Closes 2.5% of the remaining angle per frame.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, rotation, 0.025f);
    }
    

}
