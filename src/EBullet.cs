/*
 * Enemy projectile: when it hits a bullet, the player, a wall or the layout, it plays a hit sound,
 * spawns a hit particle that is removed after 0.3 seconds, and destroys itself. When it hits an
 * enemy, it turns off collision with that enemy's collider.
 */
using UnityEngine;

public class EBullet : MonoBehaviour
{
    public GameObject _hitParticle;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player" || collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.Hitmarker, 0.05f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Destroy(gameObject);
        }

        if(collision.gameObject.tag == "Enemy")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), this.gameObject.GetComponent<Collider2D>());
        }
    }
}
