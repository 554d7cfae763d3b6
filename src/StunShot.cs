/*
 * Handles a stun projectile. Wall and layout hits destroy it with a hit effect, and bullets and
 * the player are passed through. An enemy hit deals 2 damage, sets the enemy's _wait to the
 * player's stun duration and shows a stun marker above the enemy for 2 seconds.
 */
using UnityEngine;

public class StunShot : MonoBehaviour
{
    [SerializeField] GameObject _hit;
    [SerializeField] GameObject _stun;
    StatScript _stats;

    // Start is called before the first frame update
    void Start()
    {
        _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            Destroy(Instantiate(_hit, transform.position, Quaternion.identity), 0.3f);
            SoundManager.PlaySound(SoundType.Hitmarker, 0.15f);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
        // This path matches the collision tag Enemy, not a trigger on an enemy hitbox. EnemyHealth
        // is looked up on the parent, but EnemyBehavior is looked up on the hit object itself.
        if (collision.gameObject.tag == "Enemy")
        {
            SoundManager.PlaySound(SoundType.Stun, 0.05f);
            SoundManager.PlaySound(SoundType.Hitmarker2, 0.15f);
            collision.gameObject.GetComponentInParent<EnemyHealth>()._hp -= 2f;
            collision.gameObject.GetComponent<EnemyBehavior>()._wait = _stats._stunDuration;
            Destroy(Instantiate(_hit, transform.position, Quaternion.identity), 0.3f);
            Destroy(Instantiate(_stun, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.3f, collision.transform.position.z), Quaternion.identity), 2f);
            Destroy(gameObject);
        }
    }
}
