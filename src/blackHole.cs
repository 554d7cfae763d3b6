/*
 * Turns a projectile into a black hole when it hits a wall, an enemy or layout. It plays two
 * sounds and spawns two effects that last 4 seconds and a pull field that lasts 2, then destroys
 * itself. The field is scaled by 1.2 when the player's _massive flag is set.
 */
using System.Collections;
using UnityEngine;

public class blackHole : MonoBehaviour
{
    [SerializeField] GameObject _p1;
    [SerializeField] GameObject _p2;

    [SerializeField] GameObject _suck;

    StatScript _stats;

    private void Start()
    {
        if (_stats == null)
        {
            _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Walls" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Layout")
        { 
            StartCoroutine(Explosion());
        }
    }

    private IEnumerator Explosion()
    {
        SoundManager.PlaySound(SoundType.Hitmarker2, 0.01f);
        SoundManager.PlaySound(SoundType.Blackhole, 0.01f);
        Destroy(Instantiate(_p1, this.transform.position, Quaternion.identity), 4f);
        Destroy(Instantiate(_p2, this.transform.position, Quaternion.identity), 4f);
        GameObject field = Instantiate(_suck, this.transform.position, Quaternion.identity);
        if (_stats._massive)
        {
            field.transform.localScale *= 1.2f;
        }
        Destroy(field, 2f);

        // The zero-second wait moves the self-destroy out of the collision callback to a later
        // frame.
        yield return new WaitForSeconds(0f);

        Destroy(this.gameObject);
    }
}
