/*
 * Applies a player bullet's damage to enemies and ends it on level geometry. Start scales the base
 * damage once from player stat flags. Wall or layout collisions destroy the bullet with a hit
 * particle, and other bullets and the player are passed through. A trigger on an enemy hitbox
 * subtracts _dmg from the parent EnemyHealth and destroys the bullet.
 */
using UnityEngine;

public class BulletBehaviour : MonoBehaviour
{
    public float _dmg = 2f;

    StatScript _stats;

    public GameObject _hitParticle;

    // Start is called before the first frame update
    void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }

        // The multipliers stack: with all three flags set, the base 2 becomes 2 × 1.2 × 1.5 × 2 =
        // 7.2.
        if (_stats._extraDamage)
        {
            _dmg *= 1.2f;
        }
        if (_stats._semiRifle)
        {
            _dmg *= 1.5f;
        }
        if (_stats._burstSmg)
        {
            _dmg *= 2f;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.Hitmarker, 0.15f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player")
        {
            // IgnoreCollision turns off contact between this pair of colliders from then on, so
            // they raise no further callbacks.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy Hitbox")
        {
            SoundManager.PlaySound(SoundType.Hitmarker2, 0.15f);
            collision.gameObject.GetComponentInParent<EnemyHealth>()._hp -= _dmg;
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Destroy(gameObject);
        }
    }
}
