/*
 * Flies a homing missile along its facing at the player's missile speed and explodes it on walls,
 * layout or an enemy hitbox. Update locks onto an enemy and keeps it. _rotate eases the facing
 * toward that target, and FixedUpdate sets the velocity along the current up vector. Both
 * exploding paths spawn _boom and a short-lived hit particle, then destroy the missile. Nothing
 * here subtracts health directly.
 */
using UnityEngine;

public class MissileBehvaior : MonoBehaviour
{
    [SerializeField] private GameObject _boom;
    StatScript _stats;

    public GameObject _hitParticle;

    private Rigidbody2D _rb;

    GameObject _target;

    void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }

        _rb = gameObject.GetComponent<Rigidbody2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.Bomb, 0.05f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy Hitbox")
        {
            SoundManager.PlaySound(SoundType.Bomb, 0.05f);
            
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (_target != null)
        {
            _rotate();
        }
        // A new target is taken only while none is held, and it is the first enemy within 5 units
        // in the returned order. A destroyed target compares equal to null, so the search then
        // picks another.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (_target == null && Vector2.Distance(gameObject.transform.position, enemy.transform.position) <= 5)
            {
                _target = enemy;
            }
        }
    }

    private void FixedUpdate()
    {
        _rb.velocity = transform.up * _stats._missileSpeed;
    }

    void _rotate()
    {
        Vector2 direction = _target.transform.position - gameObject.transform.position;
        // Atan2 measures from the x axis, and subtracting 90 aims the sprite's up vector. For
        // example, a target straight above gives 90 − 90 = 0. Slerp then covers the fraction
        // _missileHandling of the remaining turn each frame.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
        Quaternion q = Quaternion.Euler(new Vector3(0, 0, angle));
        transform.localRotation = Quaternion.Slerp(transform.localRotation, q, _stats._missileHandling);
    }
}
