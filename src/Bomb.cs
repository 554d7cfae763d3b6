using System.Collections;
using UnityEngine;

/// <summary>
/// Timed bomb. After _timer seconds it plays a sound, spawns an explosion and removes itself.
/// </summary>
public class Bomb : MonoBehaviour
{
    public GameObject _boom;
    public GameObject _boomPlus;

    private Animator _anim;

    public float _timer = 3f;
    StatScript _stats;

    private void Start()
    {
        _stats = GameObject.Find("PlayerCharacter").GetComponent<StatScript>();
        _anim = GetComponent<Animator>();
        StartCoroutine(Explosion(_timer));
    }

    /// <summary>
    /// The parameter shadows the field. Start passes the field value, so a timer set in the
    /// Inspector applies.
    /// </summary>
    private IEnumerator Explosion(float _timer)
    {
        yield return new WaitForSeconds(_timer);
        _anim.StopPlayback();
        SoundManager.PlaySound(SoundType.Bomb, 0.05f);
        // _bombPlus picks the larger explosion prefab. _bombDamage only renames the spawned
        // explosion to "BoomDamage", so the name is its only marker.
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
