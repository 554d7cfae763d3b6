/*
 * Deals the player's _rofDamage to each enemy hitbox it touches, with a sound and a hit particle,
 * then destroys itself.
 */
using UnityEngine;

public class rofdmg : MonoBehaviour
{
    StatScript _stats;
    public GameObject _hitParticle;
    private void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Bullets, walls and layout are passed through rather than ending it, so it flies through
        // level geometry. The Player tag is not in this list.
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy Hitbox")
        {
            SoundManager.PlaySound(SoundType.ROF1, 0.01f);
            collision.gameObject.GetComponentInParent<EnemyHealth>()._hp -= _stats._rofDamage;
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Destroy(gameObject);
        }
    }
}
