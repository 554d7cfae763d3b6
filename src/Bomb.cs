/*
 * Counts down a placed bomb, then swaps it for an explosion object and removes itself. Start
 * caches the player's StatScript and starts the coroutine. After the delay, the player's _bombPlus
 * flag picks the _boomPlus prefab over _boom, and _bombDamage renames the spawned object
 * "BoomDamage".
 */
using System.Collections;
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject _boom;
    public GameObject _boomPlus;

    private Animator _anim;

    /// <summary>
    /// Seconds before exploding. Start passes it to the coroutine once, so changing it later has no
    /// effect on this bomb.
    /// </summary>
    public float _timer = 3f;
    StatScript _stats;

    private void Start()
    {
        _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        _anim = GetComponent<Animator>();
        StartCoroutine(Explosion(_timer));
    }

    private IEnumerator Explosion(float delay)
    {
        yield return new WaitForSeconds(delay);
        _anim.StopPlayback();
        SoundManager.PlaySound(SoundType.Bomb, 0.05f);
        if (!_stats._bombPlus)
        {
            if (!_stats._bombDamage)
            {
                Instantiate(_boom, transform.position, Quaternion.identity);
            }
            else
            {
                GameObject hit = Instantiate(_boom, transform.position, Quaternion.identity);
                hit.name = "BoomDamage";
            }
        }
        else
        {
            if (!_stats._bombDamage)
            {
                Instantiate(_boomPlus, transform.position, Quaternion.identity);
            }
            else
            {
                GameObject hit = Instantiate(_boomPlus, transform.position, Quaternion.identity);
                hit.name = "BoomDamage";
            }
        }
        Destroy(this.gameObject);
    }
}
