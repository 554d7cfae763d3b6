/*
 * Handles a rocket that spawns the _boom explosion object wherever it stops. Wall and layout
 * collisions explode it without direct damage. An enemy hitbox trigger first subtracts _dmg from
 * the parent EnemyHealth. Other bullets and the player are passed through.
 */
using UnityEngine;

public class rocket : MonoBehaviour
{
    [SerializeField] private GameObject _boom;
    /// <summary>
    /// This direct-hit damage is used as set, because no player stat scales it in this class.
    /// </summary>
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
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Layout")
        {
            SoundManager.PlaySound(SoundType.Bomb, 0.01f);
            SoundManager.PlaySound(SoundType.Hitmarker, 0.15f);
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        // IgnoreCollision disables contact for this pair of colliders from then on, so no later
        // callback fires for them.
        if (collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Player")
        {
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy Hitbox")
        {
            SoundManager.PlaySound(SoundType.Bomb, 0.01f);
            SoundManager.PlaySound(SoundType.Hitmarker2, 0.15f);
            collision.gameObject.GetComponentInParent<EnemyHealth>()._hp -= _dmg;
            Destroy(Instantiate(_hitParticle, transform.position, Quaternion.identity), 0.3f);
            Instantiate(_boom, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
