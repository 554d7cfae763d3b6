/*
 * Runs a bouncing projectile that lives at most 10 seconds. Start copies the player's bounce
 * count. Each wall or layout contact and each enemy hitbox trigger uses one bounce, and only enemy
 * hits deal _bounceDamage. Other bullets and the player are passed through.
 */
using UnityEngine;

public class ricochet : MonoBehaviour
{
    StatScript _stats;

    public GameObject _hitParticle;
    private float _bounces;
    void Start()
    {
        Destroy(gameObject, 10f);
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
        _bounces = _stats._bounces;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.Bounce1, 0.01f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            _bounces -= 1;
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
            SoundManager.PlaySound(SoundType.Bounce2, 0.01f);
            _bounces -= 1;
            collision.gameObject.GetComponentInParent<EnemyHealth>()._hp -= _stats._bounceDamage;
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The count is checked in the next Update, not at the hit. With 3 bounces, the third hit
        // of either kind ends the projectile. A count of 0 or less removes it on its first Update.
        if (_bounces <= 0)
        {
            Destroy(gameObject);
        }
    }
}
